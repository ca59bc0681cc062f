using Shared.DB.Interfaces;
using Shared.DB.Repositories;
using Shared.Interfaces;
using Shared.Data.Entities;
using Shared.Data.DbContexts;
using Shared.Data.Filters;
using Shared.Data.Models;
using Shared.Events.Interfaces;
using Shared.Data.ValueObjects;
namespace Shared.DB.Services;

/// <summary>
/// Read-only inventory queries. It has no base class or DbContext, so it opens no transaction and
/// raises no events; the event store parameter is accepted but not kept.
/// </summary>
public class DBInventoryService :
  IInventoryService
{
  private readonly IInventoryRepository _inventoryRepository;

  public DBInventoryService(

    IInventoryRepository inventoryRepository,
     IEntityEventStore entityEventStore
      )
  {
    _inventoryRepository = inventoryRepository;
  }


  /// <summary>
  /// A null filter is passed on to the repository as is.
  /// </summary>
  public async Task<List<RawStockLevel>> GetRawStockLevelsAsync(InventoryFilter? filter = null) =>
  await _inventoryRepository.GetRawStockLevelsAsync(filter);
  /// <summary>
  /// Gets stock levels. Leave filter == null to return 
  /// stock of all products.
  /// </summary>
  public async Task<List<StockLevel>> GetStockLevelsAsync(InventoryFilter? filter = null) =>  
    await _inventoryRepository.GetStockLevelsAsync(filter);


  /// <summary>
  /// productTypeId null is passed through to the repository; includes names the related data to
  /// load.
  /// </summary>
  public async Task<List<HandlingUnit>> GetHandlingUnitsInLocationAsync(Guid locationId, Guid? productTypeId = null, string[]? includes = null) =>
    await _inventoryRepository.GetHandlingUnitsInLocationAsync(locationId, productTypeId, includes);

  public async Task<List<StockMovement>> GetStockHistoryAsync(InventoryFilter? filter = null) =>
   await _inventoryRepository.GetStockHistoryAsync(filter);

  /// <summary>
  /// Gets the stock balance for a specific product.
  /// </summary>
  public async Task<StockBalance> GetStockBalanceAsync(Guid productId) =>      
    await _inventoryRepository.GetStockBalanceAsync(productId);

  /// <summary>
  /// Gets current stock for a list of products.
  /// </summary>
  public async Task<Dictionary<Guid, decimal>> GetCurrentStockForProductsAsync(List<Guid> productIds, InventoryFilter? filter = null) =>   
    await _inventoryRepository.GetCurrentStockForProductsAsync(productIds, filter);

  /// <summary>
  /// Gets current stock for products with packaging quantity.
  /// </summary>
  public async Task<List<ProductQuantity>> GetCurrentStockForProductsAndPackagingsAsync(List<Guid> productIds, InventoryFilter? filter = null) =>
    await _inventoryRepository.GetCurrentStockForProductsAndPackagingsAsync(productIds, filter);
}
