/*
 * Terminal template screen service whose constructor only forwards the context, the template
 * screen repository and the event store to DBBaseEntityService; all of its behaviour is inherited
 * from that base.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.DB.Services
{
    public class DBTerminalTemplateScreenService : DBBaseEntityService<TerminalTemplateScreen>, ITerminalTemplateScreenService
    {
        public DBTerminalTemplateScreenService(
            AppDbContext dbContext,
            ITerminalTemplateScreenRepository terminalTemplateScreenRepository,
            IEntityEventStore entityEventStore
        ) : base(dbContext, terminalTemplateScreenRepository, entityEventStore)
        {
        }
    }
}
