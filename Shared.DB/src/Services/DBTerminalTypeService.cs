/*
 * Terminal type service with no members of its own; its constructor forwards the context, the
 * repository and the event store to DBBaseEntityService, which provides everything it does.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.DB.Services
{
    public class DBTerminalTypeService : DBBaseEntityService<TerminalType>, ITerminalTypeService
    {
        public DBTerminalTypeService(
            AppDbContext dbContext,
            ITerminalTypeRepository terminalTypeRepository,
            IEntityEventStore entityEventStore
        ) : base(dbContext, terminalTypeRepository, entityEventStore)
        {
        }
    }
}
