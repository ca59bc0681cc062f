/*
 * Thin client wrapper with a single query that asks the hub for the currently connected terminal
 * ids and returns its list as is.
 */
using Shared.Client.Interfaces;

namespace Shared.Client.Services
{
    public class ApiHubService
    {
        private readonly IApiClient _apiClient;

        public ApiHubService(IApiClient apiClient)
        {
            _apiClient = apiClient;
        }

        public async Task<List<Guid>> GetConnectedTerminalIdsAsync()
        {
            return await _apiClient.Hub.Hub_GetConnectedTerminalIdsAsync();
        }
    }
}
