/*
 * Gives the client access to products through the hub. Lookups by various keys, and filtered,
 * paged and ordered queries, come back unchanged. Single-entity writes await the hub and then
 * await raising a created, updated or deleted event for the product passed in, so an exception
 * from the hub skips the event. SaveAsync routes by whether the product has an id. SaveManyAsync
 * sends a whole list in one hub call and raises one batch event built from the two integers the
 * hub returns.
 */
using Shared.Common;
using Shared.Data.Entities;
using Shared.Client.Interfaces;
using Shared.Interfaces;
using Shared.Data.Filters;
using Shared.Data.Common;
using Shared.Events;
using Shared.Events.Interfaces;

namespace Shared.Client.Services
{
    public class ApiProductService : IProductService
    {
        private readonly IApiClient _apiClient;
        /// <summary>
        /// Receives an event after each write in this class; reads never use it.
        /// </summary>
        private readonly IEntityEventStore _entityEventStore;

        /************************************************************************/
        public ApiProductService(IApiClient apiClient, IEntityEventStore entityEventStore)
        {
            _apiClient = apiClient;
            _entityEventStore = entityEventStore;

        }

        /************************************************************************/
        public async Task<Product> FindByIdAsync(Guid id, string[] includes = null)
        {
            return await _apiClient.Hub.Product_FindByIdAsync(id, includes);
        }
        public async Task<Product> FindByReferenceAsync(string reference, string[] includes = null)
        {
            return await _apiClient.Hub.Product_FindByReferenceAsync(reference, includes);
        }

        public async Task<Product> FindByBarcodeAsync(string barcode, string[] includes = null)
        {
            return await _apiClient.Hub.Product_FindByBarcodeAsync(barcode, includes);
        }

        /// <summary>
        /// The supplierId and reference values travel together to the hub, and neither is checked
        /// for null or empty here.
        /// </summary>
        public async Task<Product> FindBySupplierReferenceAsync(Guid supplierId, string reference, string[] includes = null)
        {
            return await _apiClient.Hub.Product_FindBySupplierReferenceAsync(supplierId, reference, includes);
        }

        public async Task<Product> FindBySupplierGTINAsync(Guid supplierId, string gtin, string[] includes = null)
        {
            return await _apiClient.Hub.Product_FindBySupplierGTINAsync(supplierId, gtin, includes);
        }

        /// <summary>
        /// Unlike FindBySupplierGTINAsync, this lookup takes no supplier id, only the GTIN.
        /// </summary>
        public async Task<Product> FindByPackagingGTINAsync(string gtin, string[] includes = null)
        {
            return await _apiClient.Hub.Product_FindByPackagingGTINAsync(gtin, includes);
        }

        /// <summary>
        /// This method has no includeDeleted flag, unlike GetUpdatedSinceAsync, so what it returns
        /// rests on the filter and the hub.
        /// </summary>
        public async Task<List<Product>> GetAllAsync(ProductFilter filter = null, string[] includes = null)
        {
            return await _apiClient.Hub.Product_GetAllAsync(filter, includes);
        }

        public async Task<List<Product>> GetUpdatedSinceAsync(DateTime dateTime, string[] includes = null, bool includeDeleted = false)
        {
            return await _apiClient.Hub.Product_GetUpdatedSinceAsync(dateTime, includes, includeDeleted);
        }

        public async Task<List<Product>> GetOfTypeAsync(Guid productTypeId, string[] includes = null)
        {
            return await _apiClient.Hub.Product_GetOfTypeAsync(productTypeId, includes);
        }

        /// <summary>
        /// Combines paging, free-text search and a ProductFilter in one hub call. Here
        /// includeProperties plays the role that includes plays in the other methods.
        /// </summary>
        public async Task<PaginatedResult<Product>> GetPaginatedAsync(int pageNumber, int pageSize, string search = null, ProductFilter filter = null, string[] includeProperties = null)
        {
            return await _apiClient.Hub.Product_GetPaginatedAsync(pageNumber, pageSize, search, filter, includeProperties);
        }

        public async Task<Product> GetFirstAsync(List<OrderCriterion<Product>> orderCriteria = null, string[] includes = null)
        {
            return await _apiClient.Hub.Product_GetFirstAsync(orderCriteria, includes);
        }

        public async Task<Product> GetLastAsync(List<OrderCriterion<Product>> orderCriteria = null, string[] includes = null)
        {
            return await _apiClient.Hub.Product_GetLastAsync(orderCriteria, includes);
        }

        public async Task<Product> GetNextAsync(Guid currentId, List<OrderCriterion<Product>> orderCriteria = null, string[] includes = null)
        {
            return await _apiClient.Hub.Product_GetNextAsync(currentId, orderCriteria, includes);
        }

        public async Task<Product> GetPreviousAsync(Guid currentId, List<OrderCriterion<Product>> orderCriteria = null, string[] includes = null)
        {
            return await _apiClient.Hub.Product_GetPreviousAsync(currentId, orderCriteria, includes);
        }

        public async Task<Product> AddAsync(Product product)
        {
            var result = await _apiClient.Hub.Product_AddAsync(product);
            // Awaited, so AddAsync completes only once the event store call finishes. The event
            // holds the product argument, while the caller gets the hub's result.
            await _entityEventStore.Raise(new EntityCreatedEvent<Product>(product));

            return result;
        }

        public async Task<Product> UpdateAsync(Product product)
        {
            var result = await _apiClient.Hub.Product_UpdateAsync(product);
            await _entityEventStore.Raise(new EntityUpdatedEvent<Product>(product));

            return result;
        }

        public async Task<Product> SaveAsync(Product product)
        {
            // A product whose Id is null goes to AddAsync and raises a created event. Any other
            // product goes to UpdateAsync and raises an updated event.
            if (!product.Id.HasValue) return await AddAsync(product);
            return await UpdateAsync(product);
        }

        public async Task<bool> DeleteAsync(Product product)
        {
            var result = await _apiClient.Hub.Product_DeleteAsync(product);
            await _entityEventStore.Raise(new EntityDeletedEvent<Product>(product));

            return result;
        }

        public async Task<(int, int)> SaveManyAsync(List<Product> products)
        {
            var result = await _apiClient.Hub.Product_SaveManyAsync(products);
            // The hub returns a pair of integers. Both go into one event in order, with 0 as the
            // third argument, and the same pair is returned. For example, a result of (3, 5)
            // raises EntitiesChangedEvent with 3, 5 and 0. No per-product event is raised.
            await _entityEventStore.Raise(new EntitiesChangedEvent<Product>(result.Item1, result.Item2, 0));

            return result;
        }
    }
}
