/*
 * Terminal screen service that adds nothing of its own: the constructor passes the context, the
 * terminal screen repository and the event store to DBBaseEntityService, which supplies every
 * operation.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.DB.Services
{
    public class DBTerminalScreenService : DBBaseEntityService<TerminalScreen>, ITerminalScreenService
    {
        public DBTerminalScreenService(
            AppDbContext dbContext,
            ITerminalScreenRepository terminalScreenRepository,
            IEntityEventStore entityEventStore
        ) : base(dbContext, terminalScreenRepository, entityEventStore)
        {
        }
    }
}
