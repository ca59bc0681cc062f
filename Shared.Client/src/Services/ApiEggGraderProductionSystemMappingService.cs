/*
 * Client for egg grader to production system mappings that forwards reads to the Hub and follows
 * each add, update and delete with an awaited entity event. The Hub call runs first, so an event
 * is raised only after it returns without throwing. The event holds the mapping object that was
 * passed in rather than the returned one.
 */
using Shared.Events;
using Shared.Interfaces;
using Shared.Client.Interfaces;
using Shared.Data.Entities;
using Shared.Events.Interfaces;

namespace Shared.Client.Services
{
    public class ApiEggGraderProductionSystemMappingService : IEggGraderProductionSystemMappingService
    {
        private readonly IApiClient _apiClient;
        IEntityEventStore _entityEventStore;
        public ApiEggGraderProductionSystemMappingService(IApiClient apiClient, IEntityEventStore entityEventStore)
        {
            _apiClient = apiClient;
            _entityEventStore = entityEventStore;
        }
        public async Task<List<EggGraderProductionSystemMapping>> GetAllAsync(string[]? includes = null, bool includeDeleted = false)
        {
            return await _apiClient.Hub.EggGraderProductionSystemMapping_GetAllAsync(includes, includeDeleted);
        }

        public async Task<List<EggGraderProductionSystemMapping>> GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false)
        {
            return await _apiClient.Hub.EggGraderProductionSystemMapping_GetUpdatedSinceAsync(dateTime, includes, includeDeleted);
        }

        public async Task<EggGraderProductionSystemMapping?> FindByIdAsync(Guid id, string[]? includes = null)
        {
            return await _apiClient.Hub.EggGraderProductionSystemMapping_FindByIdAsync(id, includes);
        }

        /// <summary>
        /// Filters by egg grader id on the Hub side, and includes are passed through.
        /// </summary>
        public async Task<List<EggGraderProductionSystemMapping>> GetByEggGraderIdAsync(Guid eggGraderId, string[]? includes = null)
        {
            return await _apiClient.Hub.EggGraderProductionSystemMapping_GetByEggGraderIdAsync(eggGraderId, includes);
        }

        public async Task<EggGraderProductionSystemMapping?> AddAsync(EggGraderProductionSystemMapping eggGraderProductionSystemMapping)
        {
            // No Id check is made here, so the caller decides whether a mapping is new by choosing
            // AddAsync or UpdateAsync.
            var result = await _apiClient.Hub.EggGraderProductionSystemMapping_AddAsync(eggGraderProductionSystemMapping);
            await _entityEventStore.Raise(new EntityCreatedEvent<EggGraderProductionSystemMapping>(eggGraderProductionSystemMapping));
            return result;
        }

        public async Task<EggGraderProductionSystemMapping?> UpdateAsync(EggGraderProductionSystemMapping eggGraderProductionSystemMapping)
        {
            var result = await _apiClient.Hub.EggGraderProductionSystemMapping_UpdateAsync(eggGraderProductionSystemMapping);
            // UpdateAsync does not complete until the task returned by Raise has completed.
            await _entityEventStore.Raise(new EntityUpdatedEvent<EggGraderProductionSystemMapping>(eggGraderProductionSystemMapping));
            return result;
        }

        public async Task<bool> DeleteAsync(EggGraderProductionSystemMapping eggGraderProductionSystemMapping)
        {
            var result = await _apiClient.Hub.EggGraderProductionSystemMapping_DeleteAsync(eggGraderProductionSystemMapping);
            // The deleted event is raised whatever bool the Hub returns, including false.
            await _entityEventStore.Raise(new EntityDeletedEvent<EggGraderProductionSystemMapping>(eggGraderProductionSystemMapping));
            return result;
        }
    }

}
