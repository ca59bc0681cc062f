/*
 * Exposes handling-unit lookups and syncing to client code by forwarding each call unchanged to
 * the HandlingUnit_ methods on the API client's hub. Filter, includes and includeDeleted arguments
 * travel as given, so a null filter or null includes reaches the hub as null. No method here
 * raises entity events.
 */
using Shared.Client.Interfaces;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Events;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.Client.Services
{
    public class ApiHandlingUnitService : IHandlingUnitService
    {
        private readonly IApiClient _apiClient;
        private readonly IEntityEventStore _entityEventStore;

        public ApiHandlingUnitService(IApiClient apiClient, IEntityEventStore entityEventStore)
        {
            _apiClient = apiClient;
            _entityEventStore = entityEventStore;
        }

        public async Task<HandlingUnit> FindByLabelCodeAsync(string labelCode, string[] includes = null)
        {
            return await _apiClient.Hub.HandlingUnit_FindByLabelCodeAsync(labelCode, includes);
        }

        public async Task<List<HandlingUnit>> GetAllAsync(HandlingUnitFilter filter = null, string[] includes = null, bool includeDeleted = false)
        {
            return await _apiClient.Hub.HandlingUnit_GetAllAsync(filter, includes, includeDeleted);
        }
        /// <summary>
        /// The result is nullable, so callers must handle the hub reporting no timestamp.
        /// </summary>
        public async Task<DateTime?> GetLastUpdatedAtAsync(HandlingUnitFilter filter = null, bool includeDeleted = false)
        {
            return await _apiClient.Hub.HandlingUnit_GetLastUpdatedAtAsync(filter, includeDeleted);
        }

        public async Task<List<HandlingUnit>> GetUpdatedSinceAsync(DateTime dateTime, HandlingUnitFilter filter = null, string[] includes = null, bool includeDeleted = false)
        {
            return await _apiClient.Hub.HandlingUnit_GetUpdatedSinceAsync(dateTime, filter, includes, includeDeleted);
        }

        /// <summary>
        /// The ids go to the hub in a single call; the enumerable is passed as is, without being
        /// materialized here.
        /// </summary>
        public async Task<List<HandlingUnit>> GetByIdsAsync(IEnumerable<Guid> ids, string[] includes = null)
        {
            return await _apiClient.Hub.HandlingUnit_GetByIdsAsync(ids, includes);
        }

        /// <summary>
        /// Sends the whole list in one hub call and returns the list the hub sends back rather than
        /// the input list.
        /// </summary>
        public async Task<List<HandlingUnit>> SyncManyAsync(List<HandlingUnit> handlingUnits)
        {
            return await _apiClient.Hub.HandlingUnit_SyncManyAsync(handlingUnits);
        }
    }
}
