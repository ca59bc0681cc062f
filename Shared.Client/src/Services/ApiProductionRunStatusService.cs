/*
 * Lists production run statuses by forwarding includes and includeDeleted to the hub and returning
 * its list unchanged. It only reads, so it depends on the API client alone and raises no events.
 */
using Shared.Data.Entities;
using Shared.Client.Interfaces;
using Shared.Interfaces;

namespace Shared.Client.Services
{
    public class ApiProductionRunStatusService : IProductionRunStatusService
    {
        private readonly IApiClient _apiClient;

        /************************************************************************/
        public ApiProductionRunStatusService(IApiClient apiClient)
        {
            _apiClient = apiClient;
        }

        public async Task<List<ProductionRunStatus>> GetAllAsync(string[] includes = null, bool includeDeleted = false)
        {
            return await _apiClient.Hub.ProductionRunStatus_GetAllAsync(includes, includeDeleted);
        }
    }
}
