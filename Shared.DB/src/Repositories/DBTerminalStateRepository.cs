/*
 * Repository for TerminalState rows that passes the context to its base class and adds nothing of
 * its own.
 */
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using Shared.Data.DbContexts;
using System.Linq.Expressions;

namespace Shared.DB.Repositories;
public class DBTerminalStateRepository : DBBaseEntityRepository<TerminalState>, ITerminalStateRepository
{
    public DBTerminalStateRepository(AppDbContext dbContext) : base(dbContext)
    {

    }
}
