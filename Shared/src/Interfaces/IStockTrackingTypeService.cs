/*
 * Read-only access to StockTrackingType: fetch one by Guid, or list them all with includeDeleted
 * defaulting to false.
 */
using Shared.Data.Entities;

namespace Shared.Interfaces;


public interface IStockTrackingTypeService
{

    Task<StockTrackingType> FindByIdAsync(System.Guid id, string[] includes = null);

    Task<List<StockTrackingType>> GetAllAsync(string[] includes = null, bool includeDeleted = false);

}
