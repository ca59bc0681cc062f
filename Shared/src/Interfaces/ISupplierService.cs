/*
 * Declares the async contract for Supplier records, matching the other entity services but adding
 * a SupplierFilter to the list and paged queries and a bulk SaveManyAsync. The navigation methods
 * and SaveAsync return a nullable Supplier, so callers must check the result for null.
 */
using Shared.Common;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Data.Filters;

namespace Shared.Interfaces;

public interface ISupplierService
{
    Task<Supplier> FindByIdAsync(System.Guid seriesId, string[] includes = null);

    Task<Supplier> FindByCodeAsync(string code, string[] includes = null);

    Task<List<Supplier>> GetAllAsync(
        SupplierFilter? filter = null,
        string[] includes = null,
        bool includeDeleted = false);

    Task<List<Supplier>> GetUpdatedSinceAsync(DateTime dateTime, string[] includes = null, bool includeDeleted = false);

    /// <summary>
    /// Both search and filter default to null, so a plain page request needs only pageNumber and
    /// pageSize.
    /// </summary>
    Task<PaginatedResult<Supplier>> GetPaginatedAsync(
        int pageNumber,
        int pageSize,
        string? search = null,
        SupplierFilter? filter = null,
        string[] includes = null);

    Task<Supplier?> GetFirstAsync(List<OrderCriterion<Supplier>>? orderCriteria = null, string[] includes = null);

    Task<Supplier?> GetLastAsync(List<OrderCriterion<Supplier>>? orderCriteria = null, string[] includes = null);

    Task<Supplier?> GetNextAsync(
        System.Guid currentId,
        List<OrderCriterion<Supplier>>? orderCriteria = null,
        string[] includes = null);

    Task<Supplier?> GetPreviousAsync(
        System.Guid currentId,
        List<OrderCriterion<Supplier>>? orderCriteria = null,
        string[] includes = null);

    Task<Supplier> AddAsync(Supplier supplier);

    Task<Supplier> UpdateAsync(Supplier supplier);

    Task<Supplier?> SaveAsync(Supplier supplier);

    /// <summary>
    /// Returns how many of the given suppliers were inserted and how many were updated, as a named
    /// tuple read through result.Inserted and result.Updated.
    /// </summary>
    Task<(int Inserted, int Updated)> SaveManyAsync(List<Supplier> suppliers);

    Task<bool> DeleteAsync(Supplier supplier);
}
