/*
 * Obtains lot sequence numbers from the hub; the client keeps no counter of its own, so each
 * number comes from the server.
 */
using Shared.Client.Interfaces;
using Shared.Data;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Events;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.Client.Services
{
    public class ApiLotSequenceCounterService : ILotSequenceCounterService
    {
        private readonly IApiClient _apiClient;
        private readonly IEntityEventStore _entityEventStore;

        public ApiLotSequenceCounterService(IApiClient apiClient, IEntityEventStore entityEventStore)
        {
            _apiClient = apiClient;
            _entityEventStore = entityEventStore;
        }

        /// <summary>
        /// Series and packing-center location may be null and are forwarded as such with the
        /// production date; whether repeated calls yield distinct numbers is decided by the hub.
        /// </summary>
        public async Task<int> GetNextSequenceNumberAsync(Guid? seriesId, Guid? packingCenterLocationId, DateTime productionDate)
        {
            return await _apiClient.Hub.LotSequenceCounter_GetNextSequenceNumberAsync(seriesId, packingCenterLocationId, productionDate);
        }
    }
}
