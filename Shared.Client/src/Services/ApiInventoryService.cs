/*
 * Each method maps one-to-one onto an inventory query on the hub, forwarding filters, ids and
 * includes untouched and returning the server's result with no shaping on the client side.
 */
using Shared.Client.Interfaces;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Data.Models;
using Shared.Data.ValueObjects;
using Shared.Interfaces;

namespace Shared.Client.Services
{
    /// <summary>
    /// Read-only inventory queries; nothing here changes data, so no events are raised.
    /// </summary>
    public class ApiInventoryService : IInventoryService
    {
        private readonly IApiClient _apiClient;

        public ApiInventoryService(IApiClient apiClient)
        {
            _apiClient = apiClient;
        }

        /// <summary>
        /// The filter defaults to null and is forwarded as null; what an absent filter means is
        /// decided by the server.
        /// </summary>
        public async Task<List<RawStockLevel>> GetRawStockLevelsAsync(InventoryFilter filter = null)
        {
            return await _apiClient.Hub.Inventory_GetRawStockLevelsAsync(filter);
        }

        public async Task<List<StockLevel>> GetStockLevelsAsync(InventoryFilter filter = null)
        {
            return await _apiClient.Hub.Inventory_GetStockLevelsAsync(filter);
        }

        /// <summary>
        /// locationId is required, while productTypeId and includes may be null; all three are sent
        /// to the hub as given.
        /// </summary>
        public async Task<List<HandlingUnit>> GetHandlingUnitsInLocationAsync(Guid locationId, Guid? productTypeId = null, string[] includes = null)
        {
            return await _apiClient.Hub.Inventory_GetHandlingUnitsInLocationAsync(locationId, productTypeId, includes);
        }

        public async Task<List<StockMovement>> GetStockHistoryAsync(InventoryFilter filter = null)
        {
            return await _apiClient.Hub.Inventory_GetStockHistoryAsync(filter);
        }

        public async Task<StockBalance> GetStockBalanceAsync(Guid productId)
        {
            return await _apiClient.Hub.Inventory_GetStockBalanceAsync(productId);
        }

        /// <summary>
        /// The result is keyed by product id, and a null filter is passed on to the server
        /// unchanged.
        /// </summary>
        public async Task<Dictionary<Guid, decimal>> GetCurrentStockForProductsAsync(List<Guid> productIds, InventoryFilter filter = null)
        {
            return await _apiClient.Hub.Inventory_GetCurrentStockForProductsAsync(productIds, filter);
        }

        /// <summary>
        /// Takes the same product ids and filter as GetCurrentStockForProductsAsync but returns a
        /// list of ProductQuantity items instead of a dictionary keyed by product id.
        /// </summary>
        public async Task<List<ProductQuantity>> GetCurrentStockForProductsAndPackagingsAsync(List<Guid> productIds, InventoryFilter filter = null)
        {
            return await _apiClient.Hub.Inventory_GetCurrentStockForProductsAndPackagingsAsync(productIds, filter);
        }
    }
}
