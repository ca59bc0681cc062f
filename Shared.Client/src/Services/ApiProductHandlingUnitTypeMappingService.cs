/*
 * Reads and writes the mappings between products and handling unit types through the hub. Queries
 * return the hub's answer unchanged, whether it is filtered, paged with search text, limited to
 * recent changes or fetched by id. Add, update and delete call the hub first and then raise an
 * entity event for the mapping passed in. No event is raised when the hub call throws.
 */
using Shared.Common;
using Shared.Data.Entities;
using Shared.Client.Interfaces;
using Shared.Interfaces;
using Shared.Data.Filters;
using Shared.Events.Interfaces;
using Shared.Events;

namespace Shared.Client.Services
{
    public class ApiProductHandlingUnitTypeMappingService : IProductHandlingUnitTypeMappingService
    {
        private readonly IApiClient _apiClient;
        /// <summary>
        /// Used only by the write methods; queries go straight to the hub.
        /// </summary>
        private readonly IEntityEventStore _entityEventStore;

        /************************************************************************/
        public ApiProductHandlingUnitTypeMappingService(IApiClient apiClient, IEntityEventStore entityEventStore)
        {
            _apiClient = apiClient;
            _entityEventStore = entityEventStore;

        }

        /************************************************************************/

        public async Task<List<ProductHandlingUnitTypeMapping>> GetAllAsync(ProductHandlingUnitTypeMappingFilter filter = null, string[] includes = null, bool includeDeleted = false)
        {
            return await _apiClient.Hub.ProductHandlingUnitTypeMapping_GetAllAsync(filter, includes, includeDeleted);
        }

        /// <summary>
        /// The pageNumber and pageSize values are forwarded with no range check here. Their
        /// meaning, such as whether numbering starts at 0 or 1, is therefore settled by the hub.
        /// </summary>
        public async Task<PaginatedResult<ProductHandlingUnitTypeMapping>> GetPaginatedAsync(int pageNumber, int pageSize, string search = null, string[] includeProperties = null)
        {
            return await _apiClient.Hub.ProductHandlingUnitTypeMapping_GetPaginatedAsync(pageNumber, pageSize, search, includeProperties);
        }

        /// <summary>
        /// The dateTime value is passed unchanged, so its kind, local or UTC, is whatever the
        /// caller supplied.
        /// </summary>
        public async Task<List<ProductHandlingUnitTypeMapping>> GetUpdatedSinceAsync(DateTime dateTime, string[] includes = null, bool includeDeleted = false)
        {
            return await _apiClient.Hub.ProductHandlingUnitTypeMapping_GetUpdatedSinceAsync(dateTime, includes, includeDeleted);
        }

        public async Task<ProductHandlingUnitTypeMapping> FindByIdAsync(Guid id, string[] includes = null)
        {
            return await _apiClient.Hub.ProductHandlingUnitTypeMapping_FindByIdAsync(id, includes);
        }

        public async Task<ProductHandlingUnitTypeMapping> AddAsync(ProductHandlingUnitTypeMapping productHandlingUnitTypeMapping)
        {
            var result = await _apiClient.Hub.ProductHandlingUnitTypeMapping_AddAsync(productHandlingUnitTypeMapping);
            // The event type is named explicitly as the generic argument to Raise. The event
            // carries the mapping sent to the hub, not the returned result.
            _entityEventStore.Raise<EntityCreatedEvent<ProductHandlingUnitTypeMapping>>(new EntityCreatedEvent<ProductHandlingUnitTypeMapping>(productHandlingUnitTypeMapping));
            return result;
        }

        public async Task<ProductHandlingUnitTypeMapping> UpdateAsync(ProductHandlingUnitTypeMapping productHandlingUnitTypeMapping)
        {
            var result = await _apiClient.Hub.ProductHandlingUnitTypeMapping_UpdateAsync(productHandlingUnitTypeMapping);
            _entityEventStore.Raise<EntityUpdatedEvent<ProductHandlingUnitTypeMapping>>(new EntityUpdatedEvent<ProductHandlingUnitTypeMapping>(productHandlingUnitTypeMapping));
            return result;
        }

        public async Task<bool> DeleteAsync(ProductHandlingUnitTypeMapping productHandlingUnitTypeMapping)
        {
            var result = await _apiClient.Hub.ProductHandlingUnitTypeMapping_DeleteAsync(productHandlingUnitTypeMapping);
            // Raised after the delete call returns, whatever boolean it gives back.
            _entityEventStore.Raise<EntityDeletedEvent<ProductHandlingUnitTypeMapping>>(new EntityDeletedEvent<ProductHandlingUnitTypeMapping>(productHandlingUnitTypeMapping));
            return result;
        }
    }
}
