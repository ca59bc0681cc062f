/*
 * Extends the base repository for TerminalPrinter with the list of printers for one terminal id.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

public interface ITerminalPrinterRepository : IBaseEntityRepository<TerminalPrinter>
{
  Task<List<TerminalPrinter>> GetByTerminalIdAsync(Guid terminalId, string[]? includes = null);
}
