/*
 * Lists product types by passing includes and includeDeleted to the hub and returning its list
 * unchanged. Being read-only, it takes only the API client and raises no events.
 */
using Shared.Data.Entities;
using Shared.Client.Interfaces;
using Shared.Interfaces;


namespace Shared.Client.Services
{
    public class ApiProductTypeService : IProductTypeService
    {
        private readonly IApiClient _apiClient;

        /************************************************************************/
        public ApiProductTypeService(IApiClient apiClient)
        {
            _apiClient = apiClient;
        }

        public async Task<List<ProductType>> GetAllAsync(string[] includes = null, bool includeDeleted = false)
        {
            return await _apiClient.Hub.ProductType_GetAllAsync(includes, includeDeleted);
        }
    }
}
