/*
 * Declares async inventory queries: RawStockLevel and StockLevel lists, handling units in one
 * location, StockMovement history, a StockBalance for one product, and current stock for lists of
 * product Guids. Most of these are narrowed by an optional InventoryFilter.
 */
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Data.Models;
using Shared.Data.ValueObjects;

namespace Shared.Interfaces;

public interface IInventoryService
{
    Task<List<RawStockLevel>> GetRawStockLevelsAsync(InventoryFilter filter = null);
    Task<List<StockLevel>> GetStockLevelsAsync(InventoryFilter filter = null);
    Task<List<HandlingUnit>> GetHandlingUnitsInLocationAsync(Guid locationId, Guid? productTypeId = null, string[] includes = null);
    Task<List<StockMovement>> GetStockHistoryAsync(InventoryFilter filter = null);
    Task<StockBalance> GetStockBalanceAsync(Guid productId);
    Task<List<ProductQuantity>> GetCurrentStockForProductsAndPackagingsAsync(List<Guid> productIds, InventoryFilter filter = null);
    /// <summary>
    /// Returns a dictionary from product Guid to a decimal quantity.
    /// </summary>
    Task<Dictionary<Guid, decimal>> GetCurrentStockForProductsAsync(List<Guid> productIds, InventoryFilter filter = null);
}
