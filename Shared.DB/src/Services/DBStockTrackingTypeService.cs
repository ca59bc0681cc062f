/*
 * Serves stock tracking types through the shared entity service base, passing the database
 * context, the stock tracking type repository and the event store along.
 */
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.DB.Services;

public class DBStockTrackingTypeService : DBBaseEntityService<StockTrackingType>, IStockTrackingTypeService
{
    /// <summary>
    /// Holds the same instance that is given to the base, kept under its stock tracking type
    /// interface.
    /// </summary>
    private readonly IStockTrackingTypeRepository _stockTrackingTypeRepository;

    public DBStockTrackingTypeService(
        Data.DbContexts.AppDbContext dbContext,
        IStockTrackingTypeRepository stockTrackingTypeRepository,
        IEntityEventStore entityEventStore) : base(dbContext, stockTrackingTypeRepository, entityEventStore)
    {
        _stockTrackingTypeRepository = stockTrackingTypeRepository;
    }
}
