/*
 * Fetches every activity status by forwarding the optional include paths and the deleted-records
 * flag to the API client's hub, and returns the hub's list unchanged.
 */
using Shared.Client.Interfaces;
using Shared.Data.Entities;
using Shared.Interfaces;

namespace Shared.Client.Services
{
    public class ApiActivityStatusService : IActivityStatusService
    {
        private readonly IApiClient _apiClient;

        public ApiActivityStatusService(IApiClient apiClient)
        {
            _apiClient = apiClient;
        }

        public async Task<List<ActivityStatus>> GetAllAsync(string[]? includes = default, bool includeDeleted = false)
        {
            return await _apiClient.Hub.ActivityStatus_GetAllAsync(includes, includeDeleted);
        }
    }
}
