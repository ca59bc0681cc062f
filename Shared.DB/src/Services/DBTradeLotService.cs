using Microsoft.EntityFrameworkCore.Storage;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using Shared.Events;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.DB.Services {
    /// <summary>
    /// Trade lots: found by code, and saved through the repository with a created or updated
    /// event after each save.
    /// </summary>
    public class DBTradeLotService : DBBaseEntityService<TradeLot>, ITradeLotService {
        private readonly ITradeLotRepository _tradeLotRepository;

        public DBTradeLotService(
            AppDbContext dbContext,
            ITradeLotRepository tradeLotRepository,
            IEntityEventStore entityEventStore
            ) : base(dbContext, tradeLotRepository, entityEventStore) {
            _tradeLotRepository = tradeLotRepository;
        }

        /// <summary>
        /// Exact code match; null when no trade lot has the code.
        /// </summary>
        public async Task<TradeLot?> FindByCodeAsync(string code, string[]? includes = null) {
            return await _tradeLotRepository.FindByCodeAsync(code, includes);
        }

        public override async Task<TradeLot> SaveAsync(TradeLot tradeLot) {
            // Captured before saving because the add path assigns an Id.
            var isNew = !tradeLot.Id.HasValue;

            var saved = await _saveAsync(tradeLot);

            if(isNew) {
                await _entityEventStore.Raise(new EntityCreatedEvent<TradeLot>(saved));
            }
            else {
                await _entityEventStore.Raise(new EntityUpdatedEvent<TradeLot>(saved));
            }

            return saved;
        }

        private async Task<TradeLot> _saveAsync(TradeLot tradeLot) {
            // A trade lot is found by its code, so it cannot be saved without one. An invalid
            // trade lot throws before any transaction starts.
            if(string.IsNullOrWhiteSpace(tradeLot.Code)) {
                throw new Exception("Lote comercial inválido: Código vazio");
            }

            IDbContextTransaction? transaction = null;

            // An existing transaction is joined rather than nested; in that case the caller owns
            // commit and rollback.
            if(_dbContext.Database.CurrentTransaction == null) {
                transaction = await _dbContext.Database.BeginTransactionAsync();
            }

            using(transaction) {
                try {
                    if(!tradeLot.Id.HasValue) {
                        tradeLot = await _tradeLotRepository.AddAsync(tradeLot);
                    }
                    else {
                        tradeLot = await _tradeLotRepository.UpdateAsync(tradeLot);
                    }

                    if(transaction != null) {
                        await transaction.CommitAsync();
                    }

                    return tradeLot;
                }
                catch {
                    if(transaction != null) {
                        await transaction.RollbackAsync();
                    }

                    throw;
                }
            }
        }
    }
}
