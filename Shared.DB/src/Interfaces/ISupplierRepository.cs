/*
 * Extends the shared base repository contract for suppliers with filtered listing, counting,
 * paging and a lookup by code.
 */
using Shared.Data.Entities;
using Shared.Data.Filters;

namespace Shared.DB.Interfaces;

/// <summary>
/// Suppliers, found by code or through a SupplierFilter.
/// </summary>
public interface ISupplierRepository : IBaseEntityRepository<Supplier>
{
  Task<List<Supplier>> GetAllAsync(SupplierFilter? filter = null, string[]? includes = null, bool includeDeleted = false);
  Task<int> GetCountAsync(string? search = null, SupplierFilter? filter = null);
  /// <summary>
  /// Takes the same search text and SupplierFilter as GetCountAsync, so counts and pages can use
  /// matching criteria.
  /// </summary>
  Task<List<Supplier>> GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, SupplierFilter? filter = null, string[]? includes = null);
  /// <summary>
  /// The nullable result leaves room for a code with no matching supplier.
  /// </summary>
  Task<Supplier?> FindByCodeAsync(string code, string[]? includes = null);
}
