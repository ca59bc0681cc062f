/*
 * Extends the base repository for Product with single lookups by reference, barcode and packaging
 * GTIN, and by reference or GTIN within one supplier. It adds filtered lists of all products or of
 * one product type, and count and paged queries with search and filter.
 */
using Shared.Data.Entities;
using Shared.Data.Filters;

namespace Shared.DB.Interfaces;

public interface IProductRepository : IBaseEntityRepository<Product>
{
  Task<Product?> FindByReferenceAsync(string reference, string[]? includes = null);
  Task<Product?> FindByBarcodeAsync(string barcode, string[]? includes = null);
  /// <summary>
  /// Both supplier lookups take the supplier id alongside the reference or GTIN.
  /// </summary>
  Task<Product?> FindBySupplierReferenceAsync(Guid supplierId, string reference, string[]? includes = null);
  Task<Product?> FindBySupplierGTINAsync(Guid supplierId, string gtin, string[]? includes = null);
  Task<Product?> FindByPackagingGTINAsync(string gtin, string[]? includes = null);
  Task<List<Product>> GetAllAsync(ProductFilter? filter = null, string[]? includes = null);
  Task<List<Product>> GetOfTypeAsync(Guid productTypeId, string[]? includes = null);
  Task<int> GetCountAsync(string? search = null, ProductFilter? filter = null);
  Task<List<Product>> GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, ProductFilter? filter = null, string[]? includeProperties = null);
}
