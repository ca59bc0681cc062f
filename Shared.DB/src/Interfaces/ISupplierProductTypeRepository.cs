/*
 * Extends the base repository for SupplierProductType with the list of entries for one supplier
 * id.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

public interface ISupplierProductTypeRepository : IBaseEntityRepository<SupplierProductType>
{
  Task<List<SupplierProductType>> GetBySupplierIdAsync(Guid supplierId, string[]? includes = null);
}
