/*
 * BOM service that inherits its generic entity operations from DBBaseEntityService and adds one
 * lookup by product, keeping its own typed handle on the same repository it passes to the base
 * constructor.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.DB.Services
{
    public class DBBOMService : DBBaseEntityService<BOM>, IBOMService
    {
        private readonly IBOMRepository _bomRepository;
        public DBBOMService(
            AppDbContext dbContext,
            IBOMRepository bomRepository,
            IEntityEventStore entityEventStore
        ) : base(dbContext, bomRepository, entityEventStore)
        {
            _bomRepository = bomRepository;

        }

        /// <summary>
        /// Returns the repository's list unchanged, with includes forwarded as given (null by
        /// default).
        /// </summary>
        public async Task<List<BOM>> GetByProductIdAsync(Guid productId, string[] includes = null)
        {
            return await _bomRepository.GetByProductIdAsync(productId, includes);
        }
    }
}
