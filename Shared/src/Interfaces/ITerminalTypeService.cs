/*
 * Read-only listing of TerminalType entities, with includeDeleted defaulting to false.
 */
using Shared.Data.Entities;

namespace Shared.Interfaces;


public interface ITerminalTypeService
{

    Task<List<TerminalType>> GetAllAsync(string[] includes = null, bool includeDeleted = false);

}
