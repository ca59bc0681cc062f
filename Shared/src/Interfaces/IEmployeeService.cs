/*
 * Declares the async contract for Employee records: lookup by Guid or code, and full, paginated
 * and changed-since listings. It also declares ordered first, last, next and previous navigation,
 * plus single and bulk writes.
 */
using Shared.Common;
using Shared.Data.Entities;

namespace Shared.Interfaces;

public interface IEmployeeService
{
    Task<Employee> FindByIdAsync(Guid seriesId, string[] includes = null);
    Task<Employee> FindByCodeAsync(string code, string[] includes = null);
    Task<List<Employee>> GetUpdatedSinceAsync(DateTime dateTime, string[] includes = null, bool includeDeleted = false);
    Task<List<Employee>> GetAllAsync(string[] includes = null, bool includeDeleted = false);
    Task<PaginatedResult<Employee>> GetPaginatedAsync(int pageNumber, int pageSize, string search = null, string[] includes = null);
    /// <summary>
    /// OrderCriterion is written as Data.Common.OrderCriterion because Shared.Data.Common is not
    /// imported here. Inside namespace Shared.Interfaces, that name resolves to Shared.Data.Common.
    /// </summary>
    Task<Employee> GetFirstAsync(List<Data.Common.OrderCriterion<Employee>> orderCriteria = null, string[] includes = null);
    Task<Employee> GetLastAsync(List<Data.Common.OrderCriterion<Employee>> orderCriteria = null, string[] includes = null);
    Task<Employee> GetNextAsync(Guid currentId, List<Data.Common.OrderCriterion<Employee>> orderCriteria = null, string[] includes = null);
    Task<Employee> GetPreviousAsync(Guid currentId, List<Data.Common.OrderCriterion<Employee>> orderCriteria = null, string[] includes = null);
    Task<Employee> AddAsync(Employee employee );
    Task<Employee> UpdateAsync(Employee employee);
    Task<Employee> SaveAsync(Employee employee);
    /// <summary>
    /// SaveManyAsync returns an unnamed (int, int) pair for the whole list rather than the saved
    /// Employee entities.
    /// </summary>
    Task<(int, int)> SaveManyAsync(List<Employee> employees);
    Task<bool>DeleteAsync(Employee employee);
}
