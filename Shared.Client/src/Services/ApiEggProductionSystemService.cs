/*
 * Read-only client that forwards list and updated-since queries for egg production systems to the
 * Hub, without caching or events.
 */
using Shared.Client.Interfaces;
using Shared.Data.Entities;
using Shared.Interfaces;

namespace Shared.Client.Services
{
    public class ApiEggProductionSystemService : IEggProductionSystemService
    {
        private readonly IApiClient _apiClient;

        public ApiEggProductionSystemService(IApiClient apiClient)
        {
            _apiClient = apiClient;
        }
        public async Task<List<EggProductionSystem>> GetAllAsync(string[]? includes = null, bool includeDeleted = false)
        {
            return await _apiClient.Hub.EggProductionSystem_GetAllAsync(includes, includeDeleted);
        }

        /// <summary>
        /// Unlike GetAllAsync, this passes a point in time, and the Hub chooses which records to
        /// return for it.
        /// </summary>
        public async Task<List<EggProductionSystem>> GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false)
        {
            return await _apiClient.Hub.EggProductionSystem_GetUpdatedSinceAsync(dateTime, includes, includeDeleted);
        }
    }

}
