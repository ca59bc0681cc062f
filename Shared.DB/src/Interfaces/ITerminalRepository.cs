/*
 * Extends the base repository for Terminal with a nullable lookup by code and a list of terminals
 * for one terminal type code.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

public interface ITerminalRepository : IBaseEntityRepository<Terminal>
{
  Task<Terminal?> FindByCodeAsync(string code, string[]? includes = null);
  Task<List<Terminal>> GetByTerminalTypeCodeAsync(string terminalTypeCode, string[]? includes = null);
}
