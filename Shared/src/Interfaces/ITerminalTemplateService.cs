/*
 * Declares the async contract for TerminalTemplate records: lookup by Guid, full, since-date and
 * paged lists, ordered first/last/next/previous stepping, and add, update, save and delete. Unlike
 * the terminal service, it has no lookup by code.
 */
using Shared.Common;
using Shared.Data.Common;
using Shared.Data.Entities;

namespace Shared.Interfaces;


public interface ITerminalTemplateService
{

    Task<TerminalTemplate> FindByIdAsync(System.Guid id, string[] includes = null);

    Task<List<TerminalTemplate>> GetAllAsync(string[] includes = null, bool includeDeleted = false);

    Task<List<TerminalTemplate>> GetUpdatedSinceAsync(DateTime dateTime, string[] includes = null, bool includeDeleted = false);

    Task<PaginatedResult<TerminalTemplate>> GetPaginatedAsync(int pageNumber, int pageSize, string search = null, string[] includes = null);

    Task<TerminalTemplate> GetFirstAsync(
        List<OrderCriterion<TerminalTemplate>>? orderCriteria = null,
        string[] includes = null);

    Task<TerminalTemplate> GetLastAsync(
        List<OrderCriterion<TerminalTemplate>>? orderCriteria = null,
        string[] includes = null);

    /// <summary>
    /// Stepping is relative to currentId under the given orderCriteria. Keep the criteria the same
    /// across the first, last, next and previous calls so that a screen moves through one
    /// consistent order.
    /// </summary>
    Task<TerminalTemplate> GetNextAsync(
        System.Guid currentId,
        List<OrderCriterion<TerminalTemplate>>? orderCriteria = null,
        string[] includes = null);

    Task<TerminalTemplate> GetPreviousAsync(
        System.Guid currentId,
        List<OrderCriterion<TerminalTemplate>>? orderCriteria = null,
        string[] includes = null);

    Task<TerminalTemplate> AddAsync(TerminalTemplate terminalTemplate);

    Task<TerminalTemplate> UpdateAsync(TerminalTemplate terminalTemplate);

    Task<TerminalTemplate> SaveAsync(TerminalTemplate terminalTemplate);

    Task<bool> DeleteAsync(TerminalTemplate terminalTemplate);
}
