/*
 * Extends the base repository for ProductHandlingUnitTypeMapping with an all query under an
 * optional filter, with an includeDeleted switch.
 */
using Shared.Data.Entities;
using Shared.Data.Filters;

namespace Shared.DB.Interfaces;

public interface IProductHandlingUnitTypeMappingRepository : IBaseEntityRepository<ProductHandlingUnitTypeMapping>
{
  Task<List<ProductHandlingUnitTypeMapping>> GetAllAsync(ProductHandlingUnitTypeMappingFilter? filter = null, string[]? includes = null, bool includeDeleted = false);
}
