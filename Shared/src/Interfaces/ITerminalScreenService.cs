/*
 * Read-only listing of TerminalScreen entities, with an includeDeleted flag that defaults to
 * false.
 */
using Shared.Data.Entities;

namespace Shared.Interfaces;


public interface ITerminalScreenService
{

    Task<List<TerminalScreen>> GetAllAsync(string[] includes = null, bool includeDeleted = false);

}
