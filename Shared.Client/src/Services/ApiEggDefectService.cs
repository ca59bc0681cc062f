/*
 * Read-only client that forwards GetAllAsync for egg defects to the Hub, with no caching and no
 * events.
 */
using Shared.Client.Interfaces;
using Shared.Data.Entities;
using Shared.Interfaces;

namespace Shared.Client.Services
{
    public class ApiEggDefectService : IEggDefectService
    {
        private readonly IApiClient _apiClient;

        public ApiEggDefectService(IApiClient apiClient)
        {
            _apiClient = apiClient;
        }
        /// <summary>
        /// includes and includeDeleted pass through unchanged.
        /// </summary>
        public async Task<List<EggDefect>> GetAllAsync(string[]? includes = null, bool includeDeleted = false)
        {
            return await _apiClient.Hub.EggDefect_GetAllAsync(includes, includeDeleted);
        }
    }

}
