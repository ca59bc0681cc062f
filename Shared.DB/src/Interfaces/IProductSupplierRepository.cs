/*
 * Extends the base repository for ProductSupplier with lists from either side: all links of one
 * supplier id or of one product id.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

public interface IProductSupplierRepository : IBaseEntityRepository<ProductSupplier>
{
  Task<List<ProductSupplier>> GetAllOfSupplierAsync(Guid supplierId, string[]? includes = null);
  Task<List<ProductSupplier>> GetAllOfProductAsync(Guid productId, string[]? includes = null);
}
