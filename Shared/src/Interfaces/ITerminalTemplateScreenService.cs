/*
 * Read-only listing of TerminalTemplateScreen entities, with includeDeleted defaulting to false.
 */
using Shared.Data.Entities;

namespace Shared.Interfaces;

public interface ITerminalTemplateScreenService
{

    Task<List<TerminalTemplateScreen>> GetAllAsync(string[] includes = null, bool includeDeleted = false);
}
