/*
 * Forwards every handling unit type read and write to the matching hub method on the API client
 * and returns the hub's result unchanged. Reads pass their includes, paging and ordering arguments
 * through untouched. Writes call the hub first and only then hand an event to the shared event
 * store, so a hub call that throws means listeners hear nothing. SaveAsync chooses between
 * AddAsync and UpdateAsync, so each kind of event is raised in one place.
 */
using Shared.Client.Interfaces;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Events;
using Shared.Events.Interfaces;
using Shared.Interfaces;
using Shared.Common;

namespace Shared.Client.Services
{
    /// <summary>
    /// Hub passthrough for handling unit types; add, update and delete raise entity events after
    /// the server call completes.
    /// </summary>
    public class ApiHandlingUnitTypeService : IHandlingUnitTypeService
    {
        /// <summary>
        /// Hub is read from this client on every call rather than stored, so each method uses
        /// whatever hub the client exposes at that moment.
        /// </summary>
        private readonly IApiClient _apiClient;
        /// <summary>
        /// Used only by the write methods; no read method touches it.
        /// </summary>
        private readonly IEntityEventStore _entityEventStore;

        public ApiHandlingUnitTypeService(IApiClient apiClient, IEntityEventStore entityEventStore)
        {
            _apiClient = apiClient;
            _entityEventStore = entityEventStore;
        }

        public async Task<List<HandlingUnitType>> GetAllAsync(string[] includes = null, bool includeDeleted = false)
        {
            return await _apiClient.Hub.HandlingUnitType_GetAllAsync(includes, includeDeleted);
        }

        /// <summary>
        /// Page number, page size and search text are sent unchanged; nothing is range-checked on
        /// this side, so limits are left to the server.
        /// </summary>
        public async Task<PaginatedResult<HandlingUnitType>> GetPaginatedAsync(int pageNumber, int pageSize, string search = null, string[] includeProperties = null)
        {
            return await _apiClient.Hub.HandlingUnitType_GetPaginatedAsync(pageNumber, pageSize, search, includeProperties);
        }

        public async Task<List<HandlingUnitType>> GetUpdatedSinceAsync(DateTime dateTime, string[] includes = null, bool includeDeleted = false)
        {
            return await _apiClient.Hub.HandlingUnitType_GetUpdatedSinceAsync(dateTime, includes, includeDeleted);
        }

        public async Task<HandlingUnitType> FindByIdAsync(Guid id, string[] includes = null)
        {
            return await _apiClient.Hub.HandlingUnitType_FindByIdAsync(id, includes);
        }

        public async Task<HandlingUnitType> GetFirstAsync(List<OrderCriterion<HandlingUnitType>> orderCriteria = null, string[] includes = null)
        {
            return await _apiClient.Hub.HandlingUnitType_GetFirstAsync(orderCriteria, includes);
        }

        public async Task<HandlingUnitType> GetLastAsync(List<OrderCriterion<HandlingUnitType>> orderCriteria = null, string[] includes = null)
        {
            return await _apiClient.Hub.HandlingUnitType_GetLastAsync(orderCriteria, includes);
        }

        /// <summary>
        /// Both the current id and the order criteria go to the server; a null criteria list is
        /// forwarded as null rather than replaced by a default ordering here.
        /// </summary>
        public async Task<HandlingUnitType> GetNextAsync(Guid currentId, List<OrderCriterion<HandlingUnitType>> orderCriteria = null, string[] includes = null)
        {
            return await _apiClient.Hub.HandlingUnitType_GetNextAsync(currentId, orderCriteria, includes);
        }

        public async Task<HandlingUnitType> GetPreviousAsync(Guid currentId, List<OrderCriterion<HandlingUnitType>> orderCriteria = null, string[] includes = null)
        {
            return await _apiClient.Hub.HandlingUnitType_GetPreviousAsync(currentId, orderCriteria, includes);
        }

        public async Task<HandlingUnitType> AddAsync(HandlingUnitType handlingUnitType)
        {
            var result = await _apiClient.Hub.HandlingUnitType_AddAsync(handlingUnitType);
            // The event wraps the argument, not the returned entity, so any server-assigned fields
            // appear only in the return value.
            _entityEventStore.Raise(new EntityCreatedEvent<HandlingUnitType>(handlingUnitType));
            return result;
        }

        public async Task<HandlingUnitType> UpdateAsync(HandlingUnitType handlingUnitType)
        {
            var result = await _apiClient.Hub.HandlingUnitType_UpdateAsync(handlingUnitType);
            // As in AddAsync, the event wraps the argument and is raised only after the hub call
            // returns; the task from Raise is not awaited here.
            _entityEventStore.Raise(new EntityUpdatedEvent<HandlingUnitType>(handlingUnitType));
            return result;
        }

        /// <summary>
        /// For example, a type whose Id is null goes to AddAsync and raises one created event; the
        /// same type with an Id already set goes to UpdateAsync and raises one updated event.
        /// </summary>
        public async Task<HandlingUnitType> SaveAsync(HandlingUnitType handlingUnitType)
        {
            // A null Id means the entity is new; anything else is treated as an existing row to
            // update.
            if (handlingUnitType.Id == null)
            {
                return await AddAsync(handlingUnitType);
            }

            return await UpdateAsync(handlingUnitType);
        }

        public async Task<bool> DeleteAsync(HandlingUnitType handlingUnitType)
        {
            var result = await _apiClient.Hub.HandlingUnitType_DeleteAsync(handlingUnitType);
            // Raised regardless of the boolean result, once the hub call has returned without
            // throwing.
            _entityEventStore.Raise(new EntityDeletedEvent<HandlingUnitType>(handlingUnitType));
            return result;
        }
    }
}
