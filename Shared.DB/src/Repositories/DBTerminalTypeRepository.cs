/*
 * Repository for TerminalType rows. Its only addition to the base class is a single search field,
 * Name, set in the constructor and sealed against further overrides.
 */
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using Shared.Data.DbContexts;
using System.Linq.Expressions;

namespace Shared.DB.Repositories;
public class DBTerminalTypeRepository : DBBaseEntityRepository<TerminalType>, ITerminalTypeRepository
{
    protected sealed override Expression<Func<TerminalType, object>>[] SearchFields { get; init; }

    public DBTerminalTypeRepository(AppDbContext dbContext) : base(dbContext)
    {
        SearchFields = new Expression<Func<TerminalType, object>>[]
        {
            c => c.Name,
        };
    }
}
