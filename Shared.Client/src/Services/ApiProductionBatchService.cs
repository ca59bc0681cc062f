/*
 * Saves production batches through a single hub call that serves both new and existing records. It
 * then raises a created or updated event for the batch the hub returns.
 */
using Shared.Data.Entities;
using Shared.Client.Interfaces;
using Shared.Interfaces;
using Shared.Events.Interfaces;
using Shared.Events;

namespace Shared.Client.Services
{
    public class ApiProductionBatchService : IProductionBatchService
    {
        private readonly IApiClient _apiClient;
        private readonly IEntityEventStore _entityEventStore;

        /************************************************************************/
        public ApiProductionBatchService(IApiClient apiClient, IEntityEventStore entityEventStore)
        {
            _apiClient = apiClient;
            _entityEventStore = entityEventStore;

        }

        public async Task<ProductionBatch> SaveAsync(ProductionBatch productionBatch)
        {
            // Checked before the hub call, so the choice of event reflects the batch as the caller
            // passed it. A batch with a null Id yields a created event and one with an Id yields
            // an updated event. Either event carries the returned result.
            var isNew = !productionBatch.Id.HasValue;

            var result = await _apiClient.Hub.ProductionBatch_SaveAsync(productionBatch);

            if (isNew)
            {
                await _entityEventStore.Raise(new EntityCreatedEvent<ProductionBatch>(result));
            }
            else
            {
                await _entityEventStore.Raise(new EntityUpdatedEvent<ProductionBatch>(result));
            }
            return result;
        }
    }
}
