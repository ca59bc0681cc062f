/*
 * Terminal state service with no members beyond its constructor, which hands the context, the
 * repository (named terminalRepository here) and the event store to DBBaseEntityService for all
 * behaviour.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.DB.Services
{
    public class DBTerminalStateService : DBBaseEntityService<TerminalState>, ITerminalStateService
    {
        public DBTerminalStateService(
            AppDbContext dbContext,
            ITerminalStateRepository terminalRepository,
            IEntityEventStore entityEventStore
        ) : base(dbContext, terminalRepository, entityEventStore)
        {
        }
    }
}
