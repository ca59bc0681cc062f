/*
 * Lists terminal printers, and syncs the printers of one terminal, given by Guid, against a list
 * of strings, returning the resulting entities.
 */
using Shared.Data.Entities;

namespace Shared.Interfaces;

public interface ITerminalPrinterService
{
    Task<List<TerminalPrinter>> GetAllAsync(string[] includes = null, bool includeDeleted = false);

    Task<List<TerminalPrinter>> SyncAllAsync(System.Guid terminalId, List<string> printers);
}
