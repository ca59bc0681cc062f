/*
 * Declares the async contract for Product records: lookups by Guid, reference, barcode, supplier
 * reference, supplier GTIN and packaging GTIN. It also declares listings by product type, filter,
 * page or change date, ordered navigation, and single and bulk writes.
 */
using Shared.Data.Entities;
using Shared.Common;
using Shared.Data.Filters;

namespace Shared.Interfaces;

public interface IProductService
{
    Task<Product> FindByIdAsync(Guid id, string[] includes = null);
    Task<List<Product>> GetUpdatedSinceAsync(DateTime dateTime, string[] includes = null, bool includeDeleted = false);
    Task<Product> FindByReferenceAsync(string reference, string[] includes = null);
    Task<Product> FindByBarcodeAsync(string barcode, string[] includes = null);
    /// <summary>
    /// The supplier-scoped lookups pair a supplier Guid with a reference or GTIN string.
    /// </summary>
    Task<Product> FindBySupplierReferenceAsync(Guid supplierId, string reference, string[] includes = null);
    Task<Product> FindBySupplierGTINAsync(Guid supplierId, string gtin, string[] includes = null);
    /// <summary>
    /// The packaging GTIN lookup takes only the GTIN string, with no supplier Guid.
    /// </summary>
    Task<Product> FindByPackagingGTINAsync(string gtin, string[] includes = null);
    Task<List<Product>> GetOfTypeAsync(Guid productTypeId, string[] includes = null);
    /// <summary>
    /// Unlike GetUpdatedSinceAsync, GetAllAsync has no includeDeleted parameter.
    /// </summary>
    Task<List<Product>> GetAllAsync(ProductFilter filter  = null, string[] includes = null);
    Task<PaginatedResult<Product>> GetPaginatedAsync(int pageNumber, int pageSize, string search = null, ProductFilter filter = null, string[] includeProperties = null);
    /// <summary>
    /// OrderCriterion and Product are fully qualified here because Shared.Data.Common is not
    /// imported in this file.
    /// </summary>
    Task<Product> GetFirstAsync(List<Data.Common.OrderCriterion<Shared.Data.Entities.Product>> orderCriteria = null, string[] includes = null);
    Task<Product> GetLastAsync(List<Data.Common.OrderCriterion<Shared.Data.Entities.Product>> orderCriteria = null, string[] includes = null);
    Task<Product> GetNextAsync(Guid currentId, List<Data.Common.OrderCriterion<Shared.Data.Entities.Product>> orderCriteria = null, string[] includes = null);
    Task<Product> GetPreviousAsync(Guid currentId, List<Data.Common.OrderCriterion<Shared.Data.Entities.Product>> orderCriteria = null, string[] includes = null);
    Task<Product> AddAsync(Product product);
    Task<Product> UpdateAsync(Product product);
    Task<Product> SaveAsync(Product product);
    /// <summary>
    /// SaveManyAsync returns an unnamed (int, int) pair for the whole batch instead of the saved
    /// products.
    /// </summary>
    Task<(int, int)> SaveManyAsync(List<Product> product);
    Task<bool> DeleteAsync(Product product);
}
