/*
 * Serves production run supply statuses by handing the database context, the matching repository
 * and the event store to the shared entity service base, with no members of its own.
 */
using Shared.Data.Entities;
using Shared.Interfaces;
using Shared.DB.Interfaces;
using Shared.Events.Interfaces;

namespace Shared.DB.Services;

public class DBProductionRunSupplyStatusService : DBBaseEntityService<ProductionRunSupplyStatus>, IProductionRunSupplyStatusService
{
    public DBProductionRunSupplyStatusService(
        Data.DbContexts.AppDbContext dbContext,
        IProductionRunSupplyStatusRepository productionRunSupplyStatusRepository,
        IEntityEventStore entityEventStore)
        : base(dbContext, productionRunSupplyStatusRepository, entityEventStore)
    {
    }
}
