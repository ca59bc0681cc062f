/*
 * Client for egg sizes that forwards lookups and ordered navigation to the Hub. It saves through
 * one Hub call that covers both new and existing sizes. After that save returns, it awaits a
 * created or updated event in the event store, chosen from the entity's Id as it stood before the
 * call.
 */
using Shared.Client.Interfaces;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Events;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.Client.Services
{
    public class ApiEggSizeService : IEggSizeService
    {
        private readonly IApiClient _apiClient;
        private readonly IEntityEventStore _entityEventStore;
        public ApiEggSizeService(IApiClient apiClient, IEntityEventStore entityEventStore)
        {
            _apiClient = apiClient;
            _entityEventStore = entityEventStore;
        }
        public async Task<EggSize?> FindByIdAsync(Guid id, string[]? includes = null)
        {
            return await _apiClient.Hub.EggSize_FindByIdAsync(id, includes);
        }

        public async Task<List<EggSize>> GetAllAsync(string[]? includes = null, bool includeDeleted = false)
        {
            return await _apiClient.Hub.EggSize_GetAllAsync(includes, includeDeleted);
        }

        /// <summary>
        /// First, last, next and previous all take an optional list of order criteria that is sent
        /// to the Hub unchanged. Next and previous also send the current id.
        /// </summary>
        public async Task<EggSize?> GetFirstAsync(List<OrderCriterion<EggSize>>? orderCriteria = null, string[]? includes = null)
        {
            return await _apiClient.Hub.EggSize_GetFirstAsync(orderCriteria, includes);
        }

        public async Task<EggSize?> GetLastAsync(List<OrderCriterion<EggSize>>? orderCriteria = null, string[]? includes = null)
        {
            return await _apiClient.Hub.EggSize_GetLastAsync(orderCriteria, includes);
        }

        public async Task<EggSize?> GetNextAsync(Guid currentId, List<OrderCriterion<EggSize>>? orderCriteria = null, string[]? includes = null)
        {
            return await _apiClient.Hub.EggSize_GetNextAsync(currentId, orderCriteria, includes);
        }

        public async Task<EggSize?> GetPreviousAsync(Guid currentId, List<OrderCriterion<EggSize>>? orderCriteria = null, string[]? includes = null)
        {
            return await _apiClient.Hub.EggSize_GetPreviousAsync(currentId, orderCriteria, includes);
        }

        public async Task<EggSize?> SaveAsync(EggSize eggSize)
        {
            // Captured before the Hub call, so a size with a null Id yields a created event and
            // any other size yields an updated event, whatever the save does to the object.
            bool isNew = eggSize.Id == null;
            var result = await _apiClient.Hub.EggSize_SaveAsync(eggSize);
            if (isNew)
            {
                await _entityEventStore.Raise(new EntityCreatedEvent<EggSize>(eggSize));
            }
            else
            {
                await _entityEventStore.Raise(new EntityUpdatedEvent<EggSize>(eggSize));
            }
            return result;
        }
    }

}
