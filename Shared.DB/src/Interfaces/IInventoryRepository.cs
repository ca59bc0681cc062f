/*
 * Declares stock queries over products and handling units and extends no base repository. Most of
 * its methods accept an optional InventoryFilter. The last two take a list of product ids and
 * return either per product-and-packaging quantities or a map from product id to a decimal
 * quantity.
 */
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Data.Models;
using Shared.Data.ValueObjects;

namespace Shared.DB.Interfaces;

public interface IInventoryRepository
{
  Task<List<RawStockLevel>> GetRawStockLevelsAsync(InventoryFilter? filter = null);
  Task<List<StockLevel>> GetStockLevelsAsync(InventoryFilter? filter = null);
  Task<List<HandlingUnit>> GetHandlingUnitsInLocationAsync(Guid locationId, Guid? productTypeId = null, string[]? includes = null);
  Task<List<StockMovement>> GetStockHistoryAsync(InventoryFilter? filter = null);
  Task<StockBalance?> GetStockBalanceAsync(Guid productId);
  Task<List<ProductQuantity>> GetCurrentStockForProductsAndPackagingsAsync(List<Guid> productIds, InventoryFilter? filter = null);
  Task<Dictionary<Guid, decimal>> GetCurrentStockForProductsAsync(List<Guid> productIds, InventoryFilter? filter = null);
}
