/*
 * Saves a TerminalTemplate and its TerminalTemplateScreen children in one database transaction,
 * then raises a created or updated event. _saveAsync detaches the screen list, writes the template
 * alone, then hands the list to SyncTerminalTemplateScreens, which makes the stored screens for
 * that template match it. Stored screens missing from the list are deleted, screens without an Id
 * are added and the rest are updated, each pointed at the saved template's id. Any failure rolls
 * back every write, including screen deletions, and no event is raised.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using Shared.Events;
using Shared.Events.Interfaces;

namespace Shared.DB.Services
{
    public class DBTerminalTemplateService : DBBaseEntityService<TerminalTemplate>, Shared.Interfaces.ITerminalTemplateService
    {
        private readonly Interfaces.ITerminalTemplateRepository _terminalTemplateRepository;
        private readonly ITerminalTemplateScreenRepository _terminalTemplateScreenRepository;

        public DBTerminalTemplateService(AppDbContext dbContext, Interfaces.ITerminalTemplateRepository terminalTemplateRepository, ITerminalTemplateScreenRepository terminalTemplateScreenRepository, Shared.Events.Interfaces.IEntityEventStore entityEventStore) : base(dbContext, terminalTemplateRepository, entityEventStore)
        {
            _terminalTemplateRepository = terminalTemplateRepository;
            _terminalTemplateScreenRepository = terminalTemplateScreenRepository;
        }

        public override async Task<TerminalTemplate> AddAsync(TerminalTemplate terminalTemplate)
        {
            var entity = await _saveAsync(terminalTemplate);
            await _entityEventStore.Raise(new EntityCreatedEvent<TerminalTemplate>(entity));
            return entity;
        }

        public override async Task<TerminalTemplate> UpdateAsync(TerminalTemplate terminalTemplate)
        {
            var entity = await _saveAsync(terminalTemplate);
            await _entityEventStore.Raise(new EntityUpdatedEvent<TerminalTemplate>(entity));
            return entity;
        }

        private async Task<TerminalTemplate> _saveAsync(TerminalTemplate terminalTemplate)
        {

            using (var transaction = await _dbContext.Database.BeginTransactionAsync())
            {
                try
                {
                    // A null list becomes empty, which makes the sync delete every stored screen
                    // of this template.
                    var terminalTemplateScreens = terminalTemplate.TerminalTemplateScreens ?? [];
                    // Cleared before the template is written so the children are saved only by the
                    // sync step below.
                    terminalTemplate.TerminalTemplateScreens = null;

                    if (terminalTemplate.Id is null)
                    {
                        terminalTemplate = await _terminalTemplateRepository.AddAsync(terminalTemplate);
                    }
                    else
                    {
                        terminalTemplate = await _terminalTemplateRepository.UpdateAsync(terminalTemplate);
                    }

                    // Runs after the template save so a new template already has its Id for the
                    // screens' foreign key.
                    await SyncTerminalTemplateScreens(terminalTemplate, terminalTemplateScreens);

                    await transaction.CommitAsync();
                    return terminalTemplate;
                }
                catch
                {
                    await transaction.RollbackAsync();
                    throw;
                }
            }
        }

        private async Task SyncTerminalTemplateScreens(TerminalTemplate terminalTemplate, List<TerminalTemplateScreen> terminalTemplateScreens)

        {
            // Loads every screen through GetAllAsync and filters by template id in memory.
            var existingTerminalTemplateScreens = (await _terminalTemplateScreenRepository.GetAllAsync()).Where(tts => tts.TerminalTemplateId == terminalTemplate.Id).ToList();

            var terminalTemplateScreensToAdd = terminalTemplateScreens.Where(ps => ps.Id is null).ToList();
            var terminalTemplateScreensToUpdate = terminalTemplateScreens.Where(ps => ps.Id is not null).ToList();
            // Example: stored screens 1, 2, 3 and an incoming list of screen 2 plus one with a
            // null Id deletes 1 and 3, adds the new one and updates 2. An incoming Id that belongs
            // to another template is not deleted here; the update loop reassigns it to this
            // template.
            var terminalTemplateScreensToRemove = existingTerminalTemplateScreens.ExceptBy(terminalTemplateScreensToUpdate.Select(cps => cps.Id), ps => ps.Id).ToList();

            // Deletions run before adds and updates, all inside the caller's transaction.
            foreach (var ps in terminalTemplateScreensToRemove)
            {
                await _terminalTemplateScreenRepository.DeleteAsync(ps);
            }

            foreach (var ps in terminalTemplateScreensToAdd)
            {
                ps.TerminalTemplateId = terminalTemplate.Id;
                await SaveTerminalTemplateScreenAsync(ps);
            }

            foreach (var ps in terminalTemplateScreensToUpdate)
            {
                ps.TerminalTemplateId = terminalTemplate.Id;
                await SaveTerminalTemplateScreenAsync(ps);
            }
        }

        private async Task<TerminalTemplateScreen> SaveTerminalTemplateScreenAsync(TerminalTemplateScreen terminalTemplateScreen)
        {
            // Unlike the terminal service, an existing TerminalScreenId is kept and the navigation
            // object's Id is used only when none is set.
            if (terminalTemplateScreen.TerminalScreen is not null)
            {
                if (terminalTemplateScreen.TerminalScreenId is null)
                {
                    terminalTemplateScreen.TerminalScreenId = terminalTemplateScreen.TerminalScreen.Id;
                }

            }
            // Cleared in every case so only the id is passed to the repository.
            terminalTemplateScreen.TerminalScreen = null;

            if (terminalTemplateScreen.Id is null)
            {
                terminalTemplateScreen = await _terminalTemplateScreenRepository.AddAsync(terminalTemplateScreen);
            }
            else
            {
                terminalTemplateScreen = await _terminalTemplateScreenRepository.UpdateAsync(terminalTemplateScreen);
            }
            return terminalTemplateScreen;
        }

    }

}
