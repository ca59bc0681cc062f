/*
 * Saves Terminal records through the terminal repository inside a database transaction, and passes
 * code and terminal-type lookups straight to that repository. AddAsync and UpdateAsync both go
 * through _saveAsync, then raise a created or updated event with the saved entity. _saveAsync
 * turns each attached navigation object into its foreign key id, requires a terminal type, then
 * adds or updates depending on whether Id is null. An event is raised only after the commit
 * succeeds, so a failed save raises none.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using Shared.Events;
using Shared.Events.Interfaces;

namespace Shared.DB.Services
{
    public class DBTerminalService : DBBaseEntityService<Terminal>, Shared.Interfaces.ITerminalService
    {
        /// <summary>
        /// Kept as the specific repository type so the code and terminal-type lookups are
        /// reachable; the same instance is also handed to the base service.
        /// </summary>
        private readonly ITerminalRepository _terminalRepository;

        public DBTerminalService(AppDbContext dbContext, ITerminalRepository terminalRepository, Shared.Events.Interfaces.IEntityEventStore entityEventStore) : base(dbContext, terminalRepository, entityEventStore)
        {
            _terminalRepository = terminalRepository;
        }

        public async Task<Terminal?> FindByCodeAsync(string code, string[]? includes = null)
        {
            return await _terminalRepository.FindByCodeAsync(code, includes);
        }

        public async Task<List<Terminal>> GetByTerminalTypeCodeAsync(string terminalTypeCode, string[]? includes = null)
        {
            return await _terminalRepository.GetByTerminalTypeCodeAsync(terminalTypeCode, includes);
        }

        /// <summary>
        /// Which event is raised depends on the method called, not on the branch _saveAsync takes:
        /// a terminal passed here with an Id set is updated but still reported as created.
        /// </summary>
        public override async Task<Terminal> AddAsync(Terminal terminal)
        {
            var entity = await _saveAsync(terminal);
            await _entityEventStore.Raise(new EntityCreatedEvent<Terminal>(entity));
            return entity;
        }

        public override async Task<Terminal> UpdateAsync(Terminal terminal)
        {
            var entity = await _saveAsync(terminal);
            await _entityEventStore.Raise(new EntityUpdatedEvent<Terminal>(entity));
            return entity;
        }

        private async Task<Terminal> _saveAsync(Terminal terminal)
        {
            ArgumentNullException.ThrowIfNull(terminal);

            // When a navigation object is present, its Id overwrites any foreign key already set
            // and the object is cleared, so the repository receives only ids. For example,
            // TerminalType {Id = 5} with TerminalTypeId null leaves as TerminalTypeId = 5 and
            // TerminalType null.
            if (terminal.EggGrader is not null)
            {
                terminal.EggGraderId = terminal.EggGrader.Id;
                terminal.EggGrader = null;
            }

            if (terminal.ComponentLocation is not null)
            {
                terminal.ComponentLocationId = terminal.ComponentLocation.Id;
                terminal.ComponentLocation = null;
            }

            if (terminal.FinishedProductLocation is not null)
            {
                terminal.FinishedProductLocationId = terminal.FinishedProductLocation.Id;
                terminal.FinishedProductLocation = null;
            }

            if (terminal.Location is not null)
            {
                terminal.LocationId = terminal.Location.Id;
                terminal.Location = null;
            }

            if (terminal.Series is not null)
            {
                terminal.SeriesId = terminal.Series.Id;
                terminal.Series = null;
            }

            if (terminal.TerminalTemplate is not null)
            {
                terminal.TerminalTemplateId = terminal.TerminalTemplate.Id;
                terminal.TerminalTemplate = null;
            }

            if (terminal.TerminalType is not null)
            {
                terminal.TerminalTypeId = terminal.TerminalType.Id;
                terminal.TerminalType = null;
            }

            // Checked after the copying above, so either a TerminalTypeId or a TerminalType object
            // satisfies it; the throw happens before the transaction opens, so nothing is written.
            if (terminal.TerminalTypeId is null)
            {
                throw new ArgumentNullException(nameof(terminal.TerminalTypeId));
            }

            // On any exception the transaction is rolled back and the exception rethrown, so the
            // caller raises no event.
            using (var transaction = await _dbContext.Database.BeginTransactionAsync())
            {
                try
                {
                    // A null Id marks a new record; the entity returned by the repository replaces
                    // the argument and is what callers and events receive.
                    if (terminal.Id is null)
                    {
                        terminal = await _terminalRepository.AddAsync(terminal);
                    }
                    else
                    {
                        terminal = await _terminalRepository.UpdateAsync(terminal);
                    }

                    await transaction.CommitAsync();
                    return terminal;
                }
                catch
                {
                    await transaction.RollbackAsync();
                    throw;
                }
            }
        }

    }
}
