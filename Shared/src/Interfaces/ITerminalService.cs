/*
 * Declares the async contract for Terminal records: lookup by Guid or code, full, since-date and
 * paged lists, a query by terminal type code, ordered first/last/next/previous navigation, and
 * add, update, save and delete.
 */
using Shared.Common;
using Shared.Data.Common;
using Shared.Data.Entities;

namespace Shared.Interfaces;

public interface ITerminalService
{
    Task<Terminal> FindByIdAsync(System.Guid id, string[] includes = null);

    Task<Terminal> FindByCodeAsync(string code, string[] includes = null);

    Task<List<Terminal>> GetAllAsync(string[] includes = null, bool includeDeleted = false);

    Task<List<Terminal>> GetUpdatedSinceAsync(DateTime dateTime, string[] includes = null, bool includeDeleted = false);

    Task<PaginatedResult<Terminal>> GetPaginatedAsync(int pageNumber, int pageSize, string search = null, string[] includes = null);

    /// <summary>
    /// Filters on the code string of a terminal type rather than its Guid. It returns a list,
    /// because several terminals can match one type code.
    /// </summary>
    Task<List<Terminal>> GetByTerminalTypeCodeAsync(string terminalTypeCode, string[] includes = null);

    Task<Terminal> GetFirstAsync(
        List<OrderCriterion<Terminal>>? orderCriteria = null,
        string[] includes = null);

    Task<Terminal> GetLastAsync(
        List<OrderCriterion<Terminal>>? orderCriteria = null,
        string[] includes = null);

    Task<Terminal> GetNextAsync(
        System.Guid currentId,
        List<OrderCriterion<Terminal>>? orderCriteria = null,
        string[] includes = null);

    Task<Terminal> GetPreviousAsync(
        System.Guid currentId,
        List<OrderCriterion<Terminal>>? orderCriteria = null,
        string[] includes = null);

    Task<Terminal> AddAsync(Terminal terminal);

    Task<Terminal> UpdateAsync(Terminal terminal);

    Task<Terminal> SaveAsync(Terminal terminal);

    Task<bool> DeleteAsync(Terminal terminal);
}
