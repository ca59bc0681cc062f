/*
 * Extends the base repository for ProductEggSizeMapping with the list of mappings for one product
 * id, and with an all query under an optional ProductEggSizeMappingFilter that can include deleted
 * rows.
 */
using Shared.Data.Entities;
using Shared.Data.Filters;

namespace Shared.DB.Interfaces;

public interface IProductEggSizeMappingRepository : IBaseEntityRepository<ProductEggSizeMapping>
{
  Task<List<ProductEggSizeMapping>> GetByProductIdAsync(Guid productId, string[]? includes = null);
  Task<List<ProductEggSizeMapping>> GetAllAsync(ProductEggSizeMappingFilter? filter = null, string[]? includes = null, bool includeDeleted = false);
}
