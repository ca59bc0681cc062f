/*
 * Lot access for client code, forwarding reads, paging and bulk sync to the Lot_ methods on the
 * API client's hub. Only SaveAsync touches the event store: it saves through the hub, then awaits
 * a created or updated event depending on whether the lot had an Id beforehand.
 */
using System;
using Shared.Client.Interfaces;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Events;
using Shared.Events.Interfaces;
using Shared.Interfaces;
using Shared.Common;

namespace Shared.Client.Services
{
    public class ApiLotService : ILotService
    {
        private readonly IApiClient _apiClient;
        private readonly IEntityEventStore _entityEventStore;
        public ApiLotService(IApiClient apiClient, IEntityEventStore entityEventStore)
        {
            _apiClient = apiClient;
            _entityEventStore = entityEventStore;
        }

        public async Task<Lot> FindByIdAsync(Guid id, string[] includes = null)
        {
            return await _apiClient.Hub.Lot_FindByIdAsync(id, includes);
        }

        public async Task<List<Lot>> GetByIdsAsync(IEnumerable<Guid> ids, string[] includes = null)
        {
            return await _apiClient.Hub.Lot_GetByIdsAsync(ids, includes);
        }

        /// <summary>
        /// Unlike the other list reads here, this one takes no includeDeleted flag.
        /// </summary>
        public async Task<List<Lot>> GetAllAsync(LotFilter filter = null, string[] includes = null)
        {
            return await _apiClient.Hub.Lot_GetAllAsync(filter, includes);
        }

        public async Task<DateTime?> GetLastUpdatedAtAsync(LotFilter filter = null, bool includeDeleted = false)
        {
            return await _apiClient.Hub.Lot_GetLastUpdatedAtAsync(filter, includeDeleted);
        }

        public async Task<List<Lot>> GetUpdatedSinceAsync(DateTime dateTime, LotFilter filter = null, string[] includes = null, bool includeDeleted = false)
        {
            return await _apiClient.Hub.Lot_GetUpdatedSinceAsync(dateTime, filter, includes, includeDeleted);
        }

        public async Task<PaginatedResult<Lot>> GetPaginatedAsync(int pageNumber, int pageSize, string search = null, string[] includes = null)
        {
            return await _apiClient.Hub.Lot_GetPaginatedAsync(pageNumber, pageSize, search, includes);
        }

        public async Task<Lot> SaveAsync(Lot lot)
        {
            // Captured before the hub call, so the choice of event reflects the lot as it was
            // passed in, whatever the hub returns.
            bool isNew = lot.Id == null;

            var result = await _apiClient.Hub.Lot_SaveAsync(lot);

            if (isNew)
            {
                // Awaited, so SaveAsync does not complete until the store's Raise task completes;
                // the event wraps the input lot, not result.
                await _entityEventStore.Raise(new EntityCreatedEvent<Lot>(lot));
            }
            else
            {
                await _entityEventStore.Raise(new EntityUpdatedEvent<Lot>(lot));
            }

            return result;
        }

        /// <summary>
        /// The bulk path raises no events, unlike SaveAsync.
        /// </summary>
        public async Task<List<Lot>> SyncManyAsync(List<Lot> lots)
        {
            return await _apiClient.Hub.Lot_SyncManyAsync(lots);
        }
    }
}
