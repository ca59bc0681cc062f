/*
 * Keeps a terminal's stored printer rows in step with a list of printer names reported for it.
 * SyncAllAsync matches rows to names by exact string equality. It deletes rows whose name is no
 * longer listed, inserts rows for new names and leaves matching rows untouched, all in one
 * transaction on the inherited _dbContext.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Query;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using Shared.Events;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.DB.Services
{
    public class DBTerminalPrinterService : DBBaseEntityService<TerminalPrinter>, ITerminalPrinterService
    {
        protected readonly ITerminalPrinterRepository _terminalPrinterRepository;

        public DBTerminalPrinterService(
            AppDbContext dbContext,
            ITerminalPrinterRepository terminalPrinterRepository,
            IEntityEventStore entityEventStore
        ) : base(dbContext, terminalPrinterRepository, entityEventStore)
        {
            _terminalPrinterRepository = terminalPrinterRepository;
        }

        /// <summary>
        /// Example: stored P1 and P2 with printers [P2, P3] deletes P1, adds P3 and keeps P2's row
        /// with its Id. An empty list deletes every row for the terminal. A name repeated in
        /// printers but not yet stored is inserted once for each occurrence.
        /// </summary>
        public async Task<List<TerminalPrinter>> SyncAllAsync(Guid terminalId, List<string> printers)
        {
            // Begin a database transaction
            using (var transaction = await _dbContext.Database.BeginTransactionAsync())
            {
                try
                {
                    // Get the current TerminalPrinters for the given terminalId
                    var currentTerminalPrinters = await _terminalPrinterRepository.GetByTerminalIdAsync(terminalId);

                    // Determine which TerminalPrinters need to be deleted
                    var terminalPrintersToDelete = currentTerminalPrinters
                        .Where(tp => !printers.Contains(tp.Name))
                        .ToList();

                    // Determine which printers need to be added
                    var currentPrinterNames = currentTerminalPrinters.Select(tp => tp.Name).ToList();
                    // New rows get only TerminalId and Name; their other fields keep their
                    // defaults.
                    var terminalPrintersToAdd = printers
                        .Where(p => !currentPrinterNames.Contains(p))
                        .Select(p => new TerminalPrinter { TerminalId = terminalId, Name = p })
                        .ToList();

                    // Delete TerminalPrinters that are no longer needed
                    foreach (var terminalPrinter in terminalPrintersToDelete)
                    {
                        // Deletes run before adds, and a failure in either goes to the catch,
                        // which rolls both back.
                        await _terminalPrinterRepository.DeleteAsync(terminalPrinter);
                    }

                    // Add new TerminalPrinters
                    foreach (var terminalPrinter in terminalPrintersToAdd)
                    {
                        await _terminalPrinterRepository.AddAsync(terminalPrinter);
                    }

                    // Commit transaction if all operations succeed
                    await transaction.CommitAsync();

                    // Re-read after the commit so that the caller gets the rows as stored,
                    // including the ones just added, rather than the in-memory lists built above.
                    var terminalPrinters = await _terminalPrinterRepository.GetByTerminalIdAsync(terminalId);

                    return terminalPrinters;
                }
                catch
                {
                    // Rollback transaction if something fails
                    await transaction.RollbackAsync();
                    throw; // Rethrow exception for further handling
                }
            }
        }
    }
}
