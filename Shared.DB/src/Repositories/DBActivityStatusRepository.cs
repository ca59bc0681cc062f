/*
 * Repository for ActivityStatus rows. Its only addition to the base class is the SearchFields
 * list, set in the constructor to Id, Code and Description, with the override sealed so subclasses
 * cannot replace it.
 */
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using Shared.Data.DbContexts;
using System.Linq.Expressions;

namespace Shared.DB.Repositories;
public class DBActivityStatusRepository : DBBaseEntityRepository<ActivityStatus>, IActivityStatusRepository
{
    protected sealed override Expression<Func<ActivityStatus, object>>[] SearchFields { get; init; }

    public DBActivityStatusRepository(AppDbContext dbContext) : base(dbContext)
    {
        SearchFields = new Expression<Func<ActivityStatus, object>>[]
        {
            c => c.Id,
            c => c.Code,
            c => c.Description,
        };
    }
}
