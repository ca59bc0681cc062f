/*
 * Extends the base repository for SupplierLayingHouse with the list of records for one supplier
 * id.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

public interface ISupplierLayingHouseRepository : IBaseEntityRepository<SupplierLayingHouse>
{
  Task<List<SupplierLayingHouse>> GetBySupplierIdAsync(Guid supplierId, string[]? includes = null);
}
