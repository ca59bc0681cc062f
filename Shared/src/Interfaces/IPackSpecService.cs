/*
 * Declares the async contract for PackSpec records: lookup by Guid or code, and full,
 * changed-since and paginated listings. It also declares ordered first, last, next and previous
 * navigation, and add, update, delete and save.
 */
using Shared.Common;
using Shared.Data.Common;
using Shared.Data.Entities;

namespace Shared.Interfaces;

public interface IPackSpecService
{                                         
    Task<PackSpec> FindByIdAsync(Guid id, string[] includes = null);
    Task<PackSpec> FindByCodeAsync(string code, string[] includes = null);
    Task<List<PackSpec>> GetAllAsync(string[] includes = null, bool includeDeleted = false);
    Task<List<PackSpec>> GetUpdatedSinceAsync(DateTime dateTime, string[] includes = null, bool includeDeleted = false);
    /// <summary>
    /// Paging takes a page number, a page size and an optional search string, and returns a
    /// PaginatedResult&lt;PackSpec&gt;.
    /// </summary>
    Task<PaginatedResult<PackSpec>> GetPaginatedAsync(int pageNumber, int pageSize, string search = null, string[] includes = null);
    Task<PackSpec> GetFirstAsync(List<OrderCriterion<PackSpec>> orderCriteria = null, string[] includes = null);
    Task<PackSpec> GetLastAsync(List<OrderCriterion<PackSpec>> orderCriteria = null, string[] includes = null);
    Task<PackSpec> GetNextAsync(Guid currentId, List<OrderCriterion<PackSpec>> orderCriteria = null, string[] includes = null);
    Task<PackSpec> GetPreviousAsync(Guid currentId, List<OrderCriterion<PackSpec>> orderCriteria = null, string[] includes = null);
    Task<PackSpec> AddAsync(PackSpec packSpec);
    Task<PackSpec> UpdateAsync(PackSpec packSpec);
    /// <summary>
    /// DeleteAsync reports its outcome as a bool, whereas add, update and save return a PackSpec.
    /// </summary>
    Task<bool> DeleteAsync(PackSpec packSpec);
    Task<PackSpec> SaveAsync(PackSpec packSpec);
}
