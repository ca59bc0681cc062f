/*
 * Gives the client full access to pack specs by passing each query to the matching hub method and
 * returning its answer untouched. Add, update and delete first await the hub, then raise a
 * created, updated or deleted event in the shared event store. If the hub call throws, no event is
 * raised. SaveAsync chooses between add and update by whether the entity already has an id.
 */
using Shared.Common;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Client.Interfaces;
using Shared.Events;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.Client.Services
{
    public class ApiPackSpecService : IPackSpecService
    {
        private readonly IApiClient _apiClient;
        private readonly IEntityEventStore _entityEventStore;

        /************************************************************************/
        public ApiPackSpecService(IApiClient apiClient, IEntityEventStore entityEventStore)
        {
            _apiClient = apiClient;
            _entityEventStore = entityEventStore;

        }

        /************************************************************************/
        public async Task<PackSpec> FindByIdAsync(Guid id, string[] includes = null)
        {
            return await _apiClient.Hub.PackSpec_FindByIdAsync(id, includes);
        }


        /************************************************************************/
         public async Task<PackSpec> FindByCodeAsync(string code, string[] includes = null)
        {
            return await _apiClient.Hub.PackSpec_FindByCodeAsync(code, includes);
        }

        /************************************************************************/
        public async Task<List<PackSpec>> GetAllAsync(string[] includes = null, bool includeDeleted = false)
        {
            return await _apiClient.Hub.PackSpec_GetAllAsync(includes, includeDeleted);
        }

         /// <summary>
         /// The dateTime and includeDeleted values are passed through unchanged, so which records
         /// count as changed, and whether deleted ones are returned, is settled by the hub.
         /// </summary>
         public async Task<List<PackSpec>> GetUpdatedSinceAsync(DateTime dateTime, string[] includes = null, bool includeDeleted = false)
        {
            return await _apiClient.Hub.PackSpec_GetUpdatedSinceAsync(dateTime, includes, includeDeleted);
        }

        public async Task<PaginatedResult<PackSpec>> GetPaginatedAsync(int pageNumber, int pageSize, string search = null, string[] includes = null)
        {
            return await _apiClient.Hub.PackSpec_GetPaginatedAsync(pageNumber, pageSize, search, includes);
        }

        public async Task<PackSpec> GetFirstAsync(List<OrderCriterion<PackSpec>> orderCriteria = null, string[] includes = null)
        {
            return await _apiClient.Hub.PackSpec_GetFirstAsync(orderCriteria, includes);
        }

        public async Task<PackSpec> GetLastAsync(List<OrderCriterion<PackSpec>> orderCriteria = null, string[] includes = null)
        {
            return await _apiClient.Hub.PackSpec_GetLastAsync(orderCriteria, includes);
        }

        /// <summary>
        /// The currentId value is the record the caller is on, and the hub picks its neighbour
        /// under orderCriteria. Passing the same criteria to GetNextAsync and GetPreviousAsync
        /// keeps stepping back and forth in one sequence.
        /// </summary>
        public async Task<PackSpec> GetNextAsync(Guid currentId, List<OrderCriterion<PackSpec>> orderCriteria = null, string[] includes = null)
        {
            return await _apiClient.Hub.PackSpec_GetNextAsync(currentId, orderCriteria, includes);
        }

        public async Task<PackSpec> GetPreviousAsync(Guid currentId, List<OrderCriterion<PackSpec>> orderCriteria = null, string[] includes = null)
        {
            return await _apiClient.Hub.PackSpec_GetPreviousAsync(currentId, orderCriteria, includes);
        }

        public async Task<PackSpec> AddAsync(PackSpec packSpec)
        {

            var result = await _apiClient.Hub.PackSpec_AddAsync(packSpec);
            // The event wraps the packSpec that was sent, not the result the hub returned. It is
            // reached only after the hub call completes without throwing.
            _entityEventStore.Raise<EntityCreatedEvent<PackSpec>>(new EntityCreatedEvent<PackSpec>(packSpec));
            return result;
        }

        public async Task<PackSpec> UpdateAsync(PackSpec packSpec)
        {

            var result = await _apiClient.Hub.PackSpec_UpdateAsync(packSpec);
            _entityEventStore.Raise<EntityUpdatedEvent<PackSpec>>(new EntityUpdatedEvent<PackSpec>(packSpec));
            return result;
        }

        public async Task<PackSpec> SaveAsync(PackSpec packSpec)
        {
            // An entity whose Id is null is treated as new: it goes to AddAsync and raises a
            // created event. One with an Id goes to UpdateAsync and raises an updated event.
            if (!packSpec.Id.HasValue) return await AddAsync(packSpec);
            return await UpdateAsync(packSpec);
        }

        public async Task<bool> DeleteAsync(PackSpec packSpec)
        {
            var result = await _apiClient.Hub.PackSpec_DeleteAsync(packSpec);
            // The boolean from the hub is returned to the caller as is. The event is raised after
            // the call whichever value it holds.
            _entityEventStore.Raise<EntityDeletedEvent<PackSpec>>(new EntityDeletedEvent<PackSpec>(packSpec));
            return result;
        }
    }
}
