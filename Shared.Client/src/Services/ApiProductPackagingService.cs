/*
 * Lists product packagings by forwarding includes and includeDeleted to the hub and returning its
 * list as is. It only reads, so it takes just the API client and no event store.
 */
using Shared.Data.Entities;
using Shared.Client.Interfaces;
using Shared.Interfaces;

namespace Shared.Client.Services
{
    public class ApiProductPackagingService : IProductPackagingService
    {
        private readonly IApiClient _apiClient;

        /************************************************************************/
        public ApiProductPackagingService(IApiClient apiClient)
        {
            _apiClient = apiClient;
        }

        public async Task<List<ProductPackaging>> GetAllAsync(string[] includes = null, bool includeDeleted = false)
        {
            return await _apiClient.Hub.ProductPackaging_GetAllAsync(includes, includeDeleted);
        }
    }
}
