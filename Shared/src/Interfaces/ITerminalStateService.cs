/*
 * Async contract for TerminalState: lookup by Guid, full and since-date lists, and add, update or
 * save. It declares no delete and no paged query.
 */
using Shared.Data.Entities;

namespace Shared.Interfaces;


public interface ITerminalStateService
{
    Task<TerminalState> FindByIdAsync(System.Guid id, string[] includes = null);

    Task<List<TerminalState>> GetAllAsync(string[] includes = null, bool includeDeleted = false);

    Task<List<TerminalState>> GetUpdatedSinceAsync(DateTime dateTime, string[] includes = null, bool includeDeleted = false);

    Task<TerminalState> AddAsync(TerminalState terminalState);

    Task<TerminalState> UpdateAsync(TerminalState terminalState);

    Task<TerminalState> SaveAsync(TerminalState terminalState);
}
