/*
 * Declares the async contract for HandlingUnitType records: lookup by Guid and full, changed-since
 * and paginated listings. It also declares ordered navigation and add, update, save and delete
 * operations.
 */
using Shared.Common;
using Shared.Data.Common;
using Shared.Data.Entities;

namespace Shared.Interfaces;

public interface IHandlingUnitTypeService
{
    Task<HandlingUnitType> FindByIdAsync(Guid seriesId, string[] includes = null);
    Task<List<HandlingUnitType>> GetAllAsync(string[] includes = null, bool includeDeleted = false);
    Task<List<HandlingUnitType>> GetUpdatedSinceAsync(DateTime dateTime, string[] includes = null, bool includeDeleted = false);
    /// <summary>
    /// Paging takes a page number, a page size and an optional search string, and returns a
    /// PaginatedResult. The include array is named includeProperties here but has the same string[]
    /// type as includes on the other methods.
    /// </summary>
    Task<PaginatedResult<HandlingUnitType>> GetPaginatedAsync(int pageNumber, int pageSize, string search =null, string[] includeProperties = null);
    Task<bool> DeleteAsync(HandlingUnitType entity);
    /// <summary>
    /// The navigation methods take an optional OrderCriterion list that defaults to null; next and
    /// previous also take the current record's Guid.
    /// </summary>
    Task<HandlingUnitType> GetFirstAsync(List<OrderCriterion<HandlingUnitType>> orderCriteria = null, string[] includes = null);
    Task<HandlingUnitType> GetLastAsync(List<OrderCriterion<HandlingUnitType>> orderCriteria = null, string[] includes = null);
    Task<HandlingUnitType> GetNextAsync(Guid currentId, List<OrderCriterion<HandlingUnitType>> orderCriteria = null, string[] includes = null);
    Task<HandlingUnitType> GetPreviousAsync(Guid currentId, List<OrderCriterion<HandlingUnitType>> orderCriteria = null, string[] includes = null);
    Task<HandlingUnitType> AddAsync(HandlingUnitType entity);
    Task<HandlingUnitType> UpdateAsync(HandlingUnitType entity);
    Task<HandlingUnitType> SaveAsync(HandlingUnitType entity);
}
