/*
 * Forwards location reads and writes to the matching hub methods on the API client and returns
 * whatever the hub sends back. Writes follow a fixed order: the hub call comes first, then an
 * entity event goes to the shared event store, so an exception from the hub skips the event.
 * SaveAsync picks AddAsync or UpdateAsync from the Id, so a save raises its event through
 * whichever one it picks.
 */
using Shared.Client.Interfaces;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Events;
using Shared.Events.Interfaces;
using Shared.Interfaces;
using Shared.Common;

namespace Shared.Client.Services
{
    /// <summary>
    /// Hub passthrough for locations; writes raise created, updated or deleted events after the
    /// server call succeeds.
    /// </summary>
    public class ApiLocationService : ILocationService
    {
        private readonly IApiClient _apiClient;
        /// <summary>
        /// Injected for the write methods; every read goes around it.
        /// </summary>
        private readonly IEntityEventStore _entityEventStore;

        public ApiLocationService(IApiClient apiClient, IEntityEventStore entityEventStore)
        {
            _apiClient = apiClient;
            _entityEventStore = entityEventStore;
        }

        public async Task<Location> FindByIdAsync(Guid id, string[] includes = null)
        {
            return await _apiClient.Hub.Location_FindByIdAsync(id, includes);
        }

        /// <summary>
        /// includeDeleted defaults to false; the filter, the includes and the flag are all
        /// forwarded as given.
        /// </summary>
        public async Task<List<Location>> GetAllAsync(LocationFilter filter = null, string[] includes = null, bool includeDeleted = false)
        {
            return await _apiClient.Hub.Location_GetAllAsync(filter, includes, includeDeleted);
        }

        /// <summary>
        /// Unlike GetAllAsync and GetPaginatedAsync, this takes no LocationFilter, so no filter is
        /// sent to the hub for incremental refresh.
        /// </summary>
        public async Task<List<Location>> GetUpdatedSinceAsync(DateTime dateTime, string[] includes = null, bool includeDeleted = false)
        {
            return await _apiClient.Hub.Location_GetUpdatedSinceAsync(dateTime, includes, includeDeleted);
        }

        /// <summary>
        /// Search text and filter are forwarded side by side with the page number and size; none of
        /// them is checked here.
        /// </summary>
        public async Task<PaginatedResult<Location>> GetPaginatedAsync(int pageNumber, int pageSize, string search = null, LocationFilter filter = null, string[] includes = null)
        {
            return await _apiClient.Hub.Location_GetPaginatedAsync(pageNumber, pageSize, search, filter, includes);
        }

        public async Task<Location> GetFirstAsync(List<OrderCriterion<Location>> orderCriteria = null, string[] includes = null)
        {
            return await _apiClient.Hub.Location_GetFirstAsync(orderCriteria, includes);
        }

        public async Task<Location> GetLastAsync(List<OrderCriterion<Location>> orderCriteria = null, string[] includes = null)
        {
            return await _apiClient.Hub.Location_GetLastAsync(orderCriteria, includes);
        }

        /// <summary>
        /// Both currentId and the order criteria are sent as given; a null criteria list is not
        /// replaced with a default here.
        /// </summary>
        public async Task<Location> GetNextAsync(Guid currentId, List<OrderCriterion<Location>> orderCriteria = null, string[] includes = null)
        {
            return await _apiClient.Hub.Location_GetNextAsync(currentId, orderCriteria, includes);
        }

        public async Task<Location> GetPreviousAsync(Guid currentId, List<OrderCriterion<Location>> orderCriteria = null, string[] includes = null)
        {
            return await _apiClient.Hub.Location_GetPreviousAsync(currentId, orderCriteria, includes);
        }

        public async Task<Location> AddAsync(Location location)
        {
            var result = await _apiClient.Hub.Location_AddAsync(location);
            // The event carries the caller's instance rather than the hub's result.
            _entityEventStore.Raise(new EntityCreatedEvent<Location>(location));
            return result;
        }

        /// <summary>
        /// The updated event carries the caller's instance and is raised only once the hub call
        /// returns; the task from Raise is not awaited here.
        /// </summary>
        public async Task<Location> UpdateAsync(Location location)
        {
            var result = await _apiClient.Hub.Location_UpdateAsync(location);
            _entityEventStore.Raise(new EntityUpdatedEvent<Location>(location));
            return result;
        }

        public async Task<Location> SaveAsync(Location location)
        {
            // A null Id selects AddAsync and any other value selects UpdateAsync; each raises its
            // own event.
            if (location.Id == null)
            {
                return await AddAsync(location);
            }

            return await UpdateAsync(location);
        }

        public async Task<bool> DeleteAsync(Location location)
        {
            var result = await _apiClient.Hub.Location_DeleteAsync(location);
            // Raised even when the server returns false.
            _entityEventStore.Raise(new EntityDeletedEvent<Location>(location));
            return result;
        }
    }
}
