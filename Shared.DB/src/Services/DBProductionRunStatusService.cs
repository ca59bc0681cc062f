/*
 * Serves production run statuses by handing the database context, the production run status
 * repository and the event store to the shared entity service base, and adds no members.
 */
using Shared.Data.Entities;
using Shared.Interfaces;
using Shared.DB.Interfaces;
using Shared.Events.Interfaces;

namespace Shared.DB.Services;

public class DBProductionRunStatusService : DBBaseEntityService<ProductionRunStatus>, IProductionRunStatusService
{
    public DBProductionRunStatusService(
        Data.DbContexts.AppDbContext dbContext,
        IProductionRunStatusRepository productionRunStatusRepository,
        IEntityEventStore entityEventStore)
        : base(dbContext, productionRunStatusRepository, entityEventStore)
    {
    }
}
