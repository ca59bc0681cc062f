/*
 * Declares the async contract for Location records: lookup by Guid, filtered and changed-since
 * listings, and a paginated search that accepts an optional LocationFilter. It also declares
 * ordered first, last, next and previous navigation, and add, update, save and delete.
 */
using Shared.Common;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Data.Filters;

namespace Shared.Interfaces;

public interface ILocationService
{
    Task<Location> FindByIdAsync(Guid id, string[] includes = null);
    Task<List<Location>> GetAllAsync(LocationFilter filter = null, string[] includes = null, bool includeDeleted = false);
    /// <summary>
    /// Unlike GetAllAsync and GetPaginatedAsync, the changed-since listing takes no LocationFilter.
    /// </summary>
    Task<List<Location>> GetUpdatedSinceAsync(DateTime dateTime, string[] includes = null, bool includeDeleted = false);
    /// <summary>
    /// The search string and the LocationFilter are separate optional inputs to the same paged
    /// query, and both default to null.
    /// </summary>
    Task<PaginatedResult<Location>> GetPaginatedAsync(int pageNumber, int pageSize, string search = null, LocationFilter filter = null, string[] includeProperties = null);
    Task<Location> GetFirstAsync(List<OrderCriterion<Location>> orderCriteria = null, string[] includes = null);
    Task<Location> GetLastAsync(List<OrderCriterion<Location>> orderCriteria = null, string[] includes = null);
    Task<Location> GetNextAsync(Guid currentId, List<OrderCriterion<Location>> orderCriteria = null, string[] includes = null);
    Task<Location> GetPreviousAsync(Guid currentId, List<OrderCriterion<Location>> orderCriteria = null, string[] includes = null);
    Task<Location> AddAsync(Location location);
    Task<Location> UpdateAsync(Location location);
    Task<Location> SaveAsync(Location location);
    Task<bool> DeleteAsync(Location location);
}
