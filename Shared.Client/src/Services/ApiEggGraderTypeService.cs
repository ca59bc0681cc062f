/*
 * Read-only client for egg grader types that forwards list, change and id lookups to the Hub and
 * returns each reply unchanged. None of its methods raises an event.
 */
using Shared.Events;
using Shared.Interfaces;
using Shared.Client.Interfaces;
using Shared.Data.Entities;
using Shared.Events.Interfaces;

namespace Shared.Client.Services
{
    public class ApiEggGraderTypeService : IEggGraderTypeService
    {
        private readonly IApiClient _apiClient;
        private IEntityEventStore _entityEventStore;
        public ApiEggGraderTypeService(IApiClient apiClient, IEntityEventStore entityEventStore)
        {
            _apiClient = apiClient;
            _entityEventStore = entityEventStore;
        }
        public async Task<List<EggGraderType>> GetAllAsync(string[]? includes = null, bool includeDeleted = false)
        {
            return await _apiClient.Hub.EggGraderType_GetAllAsync(includes, includeDeleted);
        }

        /// <summary>
        /// dateTime, includes and includeDeleted are passed straight through, and the Hub decides
        /// which records count as updated.
        /// </summary>
        public async Task<List<EggGraderType>> GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false)
        {
            return await _apiClient.Hub.EggGraderType_GetUpdatedSinceAsync(dateTime, includes, includeDeleted);
        }

        public async Task<EggGraderType?> FindByIdAsync(Guid id, string[]? includes = null)
        {
            return await _apiClient.Hub.EggGraderType_FindByIdAsync(id, includes);
        }
    }

}
