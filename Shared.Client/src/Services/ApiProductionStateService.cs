/*
 * Lists production states by forwarding includes and includeDeleted to the hub and returning the
 * list it sends back. It only reads, so it takes the API client alone and raises no events.
 */
using Shared.Data.Entities;
using Shared.Client.Interfaces;
using Shared.Interfaces;

namespace Shared.Client.Services
{
    public class ApiProductionStateService : IProductionStateService
    {
        private readonly IApiClient _apiClient;

        /************************************************************************/
        public ApiProductionStateService(IApiClient apiClient)
        {
            _apiClient = apiClient;
        }

        public async Task<List<ProductionState>> GetAllAsync(string[] includes = null, bool includeDeleted = false)
        {
            return await _apiClient.Hub.ProductionState_GetAllAsync(includes, includeDeleted);
        }
    }
}
