/*
 * Stores lot entities and raises an event after each save, with all reads passed unchanged to the
 * lot repository. A save first copies the Id of each attached related object into its foreign key
 * field. It then validates the lot and clears those related objects. Next it adds or updates the
 * lot inside a database transaction. Last, it raises a created or updated event through the event
 * store held by the base service.
 */
using Microsoft.EntityFrameworkCore.Storage;
using Shared.Common;
using Shared.Common.Validators;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.DB.Interfaces;
using Shared.Events;
using Shared.Events.Interfaces;
using Shared.Interfaces;


namespace Shared.DB.Services {
    public class DBLotService : DBBaseEntityService<Lot>, ILotService {
        private readonly ILotRepository _lotRepository;

        /// <summary>
        /// One validator instance is built with the service and reused for every save.
        /// </summary>
        private readonly LotValidator _lotValidator = new LotValidator();

        public DBLotService(
            AppDbContext dbContext,
            ILotRepository lotRepository,
            IEntityEventStore entityEventStore
            ) : base(dbContext, lotRepository, entityEventStore) {
            _lotRepository = lotRepository;
        }

        public async Task<List<Lot>> GetAllAsync(LotFilter? filter = null, string[]? includes = null) {
            var all = await _lotRepository.GetAllAsync(filter, includes);
            return all;
        }

        public async Task<DateTime?> GetLastUpdatedAtAsync(LotFilter? filter = null, bool includeDeleted = false) {
            var max = await _lotRepository.GetLastUpdatedAtAsync(filter, includeDeleted);
            return max;
        }

        public async Task<List<Lot>> GetUpdatedSinceAsync(DateTime dateTime, LotFilter ? filter = null, string[]? includes = null, bool includeDeleted = false) {
            var updated = await _lotRepository.GetUpdatedSinceAsync(dateTime, filter, includes, includeDeleted);
            return updated;
        }

        /// <summary>
        /// Whether the lot is new is decided before saving, from the Id the caller passed in, so
        /// the event type matches the caller's lot and not the saved result.
        /// </summary>
        public override async Task<Lot> SaveAsync(Lot lot) {
            var isNew = !lot.Id.HasValue;

            var saved = await _saveAsync(lot);

            // Events are raised only after _saveAsync returns, so a failed validation or a failed
            // write raises no event.
            if(isNew) {
                await _entityEventStore.Raise(new EntityCreatedEvent<Lot>(saved));
            }
            else {
                await _entityEventStore.Raise(new EntityUpdatedEvent<Lot>(saved));
            }

            return saved;
        }

        private async Task<Lot> _saveAsync(Lot lot) {
            // When a related object is attached, its Id overwrites the foreign key. When it is
            // null, any foreign key the caller already set is kept.
            if(lot.EggProductionSystem != null) {
                lot.EggProductionSystemId = lot.EggProductionSystem.Id;
            }

            if(lot.PackingCenterLocation != null) {
                lot.PackingCenterLocationId = lot.PackingCenterLocation.Id;
            }

            if(lot.LotType != null) {
                lot.LotTypeId = lot.LotType.Id;
            }

            if(lot.Product != null) {
                lot.ProductId = lot.Product.Id;
            }

            if(lot.Series != null) {
                lot.SeriesId = lot.Series.Id;
            }

            if(lot.TradeLot != null) {
                lot.TradeLotId = lot.TradeLot.Id;
            }

            // Validation runs after the foreign keys are synced, so a lot that carries only
            // related objects is checked with their Ids in place.
            var lotValidation = _lotValidator.Validate(lot, productType: null);

            if(!lotValidation.IsValid) {
                throw new Exception("Lote inválido: " + lotValidation.Reason);
            }

            // After validation the related objects are set to null, so only the foreign key ids
            // reach the repository. This changes the caller's lot object.
            lot.EggProductionSystem = null;
            lot.PackingCenterLocation = null;
            lot.LotType = null;
            lot.Product = null;
            lot.Series = null;
            lot.TradeLot = null;

            IDbContextTransaction? transaction = null;

            // A transaction is opened only when none is active. Inside an outer transaction,
            // commit and rollback are left to whoever opened it.
            if(_dbContext.Database.CurrentTransaction == null) {
                transaction = await _dbContext.Database.BeginTransactionAsync();
            }

            // The transaction may be null here, and a using block on null is allowed and disposes
            // nothing.
            using(transaction) {
                try {
                    if(!lot.Id.HasValue) {
                        lot = await _lotRepository.AddAsync(lot);
                    }
                    else {
                        lot = await _lotRepository.UpdateAsync(lot);
                    }

                    if(transaction != null) {
                        await transaction.CommitAsync();
                    }

                    return lot;
                }
                catch {
                    if(transaction != null) {
                        await transaction.RollbackAsync();
                    }

                    // After a rollback of its own transaction, the original exception is rethrown
                    // unchanged.
                    throw;
                }
            }
        }
    }
}
