/*
 * Asks the hub for packaging-material stock models for a pack spec product, quantity and location,
 * and returns its list unchanged; unlike most services here, it takes no event store.
 */
using Shared.Client.Interfaces;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Data.Models;
using Shared.Interfaces;

namespace Shared.Client.Services
{
    public class ApiPackagingMaterialService : IPackagingMaterialService
    {
        private readonly IApiClient _apiClient;

        public ApiPackagingMaterialService(IApiClient apiClient)
        {
            _apiClient = apiClient;
        }

        public async Task<List<PackagingMaterialStockModel>> GetPackagingMaterialStockAsync(PackSpecProduct packSpecProduct, decimal quantity, Guid locationId)
        {
            return await _apiClient.Hub.PackagingMaterial_GetPackagingMaterialStockAsync(packSpecProduct, quantity, locationId);
        }
    }
}
