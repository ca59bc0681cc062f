/*
 * Lists production run supply statuses by passing includes and includeDeleted straight to the hub
 * and returning its list unchanged. As a read-only service it needs only the API client and raises
 * no events.
 */
using Shared.Data.Entities;
using Shared.Client.Interfaces;
using Shared.Interfaces;

namespace Shared.Client.Services
{
    public class ApiProductionRunSupplyStatusService : IProductionRunSupplyStatusService
    {
        private readonly IApiClient _apiClient;

        /************************************************************************/
        public ApiProductionRunSupplyStatusService(IApiClient apiClient)
        {
            _apiClient = apiClient;
        }

        public async Task<List<ProductionRunSupplyStatus>> GetAllAsync(string[] includes = null, bool includeDeleted = false)
        {
            return await _apiClient.Hub.ProductionRunSupplyStatus_GetAllAsync(includes, includeDeleted);
        }
    }
}
