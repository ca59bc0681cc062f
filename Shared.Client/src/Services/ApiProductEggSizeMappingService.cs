/*
 * Reads and writes product egg-size mappings through the hub. Queries accept an optional filter
 * and includes and return the hub's answer as is. Each write awaits the hub, then awaits raising a
 * created, updated or deleted event that carries the mapping passed in. The method completes only
 * after both steps, and an exception from the hub skips the event.
 */
using Shared.Data.Entities;
using Shared.Client.Interfaces;
using Shared.Interfaces;
using Shared.Data.Filters;
using Shared.Events.Interfaces;
using Shared.Events;

namespace Shared.Client.Services
{
    public class ApiProductEggSizeMappingService : IProductEggSizeMappingService
    {
        private readonly IApiClient _apiClient;
        /// <summary>
        /// Set in the constructor and used only by the three write methods to announce changes.
        /// </summary>
        private IEntityEventStore _entityEventStore;

        /************************************************************************/
        public ApiProductEggSizeMappingService(IApiClient apiClient, IEntityEventStore entityEventStore)
        {
            _apiClient = apiClient;
            _entityEventStore = entityEventStore;
        }

        /************************************************************************/


        public async Task<List<ProductEggSizeMapping>> GetAllAsync(ProductEggSizeMappingFilter filter = null, string[] includes = null, bool includeDeleted = false)
        {
            // The filter, includes and includeDeleted values are forwarded unchanged, nulls
            // included.
            return await _apiClient.Hub.ProductEggSizeMapping_GetAllAsync(filter, includes, includeDeleted);
        }

        public async Task<List<ProductEggSizeMapping>> GetUpdatedSinceAsync(DateTime dateTime, string[] includes = null, bool includeDeleted = false)
        {
            return await _apiClient.Hub.ProductEggSizeMapping_GetUpdatedSinceAsync(dateTime, includes, includeDeleted);
        }

        public async Task<ProductEggSizeMapping> FindByIdAsync(Guid id, string[] includes = null)
        {
            return await _apiClient.Hub.ProductEggSizeMapping_FindByIdAsync(id, includes);
        }

        /// <summary>
        /// Returns the mappings for one product id as a list, where FindByIdAsync returns a single
        /// record.
        /// </summary>
        public async Task<List<ProductEggSizeMapping>> GetByProductIdAsync(Guid productId, string[] includes = null)
        {
            return await _apiClient.Hub.ProductEggSizeMapping_GetByProductIdAsync(productId, includes);
        }

        public async Task<ProductEggSizeMapping> AddAsync(ProductEggSizeMapping productEggSizeMapping)
        {
            var result = await _apiClient.Hub.ProductEggSizeMapping_AddAsync(productEggSizeMapping);
            // This raise is awaited after the add call returns. A failure inside the event store
            // therefore surfaces from AddAsync, even though the hub call has already completed.
            await _entityEventStore.Raise(new EntityCreatedEvent<ProductEggSizeMapping>(productEggSizeMapping));
            return result;
        }

        public async Task<ProductEggSizeMapping> UpdateAsync(ProductEggSizeMapping productEggSizeMapping)
        {
            var result = await _apiClient.Hub.ProductEggSizeMapping_UpdateAsync(productEggSizeMapping);
            await _entityEventStore.Raise(new EntityUpdatedEvent<ProductEggSizeMapping>(productEggSizeMapping));
            return result;
        }

        public async Task<bool> DeleteAsync(ProductEggSizeMapping productEggSizeMapping)
        {
            var result = await _apiClient.Hub.ProductEggSizeMapping_DeleteAsync(productEggSizeMapping);
            await _entityEventStore.Raise(new EntityDeletedEvent<ProductEggSizeMapping>(productEggSizeMapping));
            return result;
        }
    }
}
