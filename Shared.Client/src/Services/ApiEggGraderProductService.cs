/*
 * Client for egg grader products that forwards reads and a single save to the Hub. It also carries
 * delete and batch-save operations that work on Product entities through Product Hub methods. Each
 * write awaits the Hub call first and then awaits raising an event in the event store, so a
 * failing call raises nothing.
 */
using Shared.Client.Interfaces;
using Shared.Data.Entities;
using Shared.Events;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.Client.Services
{
    public class ApiEggGraderProductService : IEggGraderProductService
    {
        private readonly IApiClient _apiClient;
        private readonly IEntityEventStore _entityEventStore;
        public ApiEggGraderProductService(IApiClient apiClient, IEntityEventStore entityEventStore)
        {
            _apiClient = apiClient;
            _entityEventStore = entityEventStore;
        }
        public async Task<List<EggGraderProduct>> GetAllAsync(string[]? includes = null, bool includeDeleted = false)
        {
            return await _apiClient.Hub.EggGraderProduct_GetAllAsync(includes, includeDeleted);
        }

        public async Task<List<EggGraderProduct>> GetByEggGraderIdAsync(Guid eggGraderId, string[]? includes = null)
        {
            return await _apiClient.Hub.EggGraderProduct_GetByEggGraderIdAsync(eggGraderId, includes);
        }
        public async Task<EggGraderProduct?> SaveAsync(EggGraderProduct eggGraderProduct)
        {
            // Read before the Hub call, so the created-or-updated choice reflects the entity as
            // the caller passed it, whatever the save does to it.
            bool isNew = eggGraderProduct.Id == null;
            var result = await _apiClient.Hub.EggGraderProduct_SaveAsync(eggGraderProduct);
            if (isNew)
            {
                await _entityEventStore.Raise(new EntityCreatedEvent<EggGraderProduct>(eggGraderProduct));
            }
            else
            {
                await _entityEventStore.Raise(new EntityUpdatedEvent<EggGraderProduct>(eggGraderProduct));
            }
            return result;
        }

        public async Task<bool> DeleteAsync(Product product)
        {
            var result = await _apiClient.Hub.Product_DeleteAsync(product);
            await _entityEventStore.Raise(new EntityDeletedEvent<Product>(product));
            return result;
        }

        public async Task<(int SavedCount, int FailedCount)> SaveManyAsync(List<Product> products)
        {
            var result = await _apiClient.Hub.Product_SaveManyAsync(products);
            // Built from the saved and failed counts plus a literal 0, and raised even when both
            // counts are zero.
            await _entityEventStore.Raise(new EntitiesChangedEvent<Product>(result.Item1, result.Item2, 0));
            return result;
        }
    }

}
