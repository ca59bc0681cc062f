using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Shared.DB.Services
{
    public class DBProductEggSizeMappingService : DBBaseEntityService<Data.Entities.ProductEggSizeMapping>, Shared.Interfaces.IProductEggSizeMappingService
    {
        /// <summary>
        /// Kept as the specific repository type so the product lookup and filtered listing can be
        /// called, which the base repository type does not offer.
        /// </summary>
        private DB.Interfaces.IProductEggSizeMappingRepository _ProductEggSizeMappingRepository;

        public DBProductEggSizeMappingService(
            Data.DbContexts.AppDbContext dbContext,
            Interfaces.IProductEggSizeMappingRepository ProductEggSizeMappingRepository,
            Events.Interfaces.IEntityEventStore entityEventStore
        ) : base(dbContext, ProductEggSizeMappingRepository, entityEventStore)
        {
            // The same repository instance is passed to the base, so both share one data source.
            _ProductEggSizeMappingRepository = ProductEggSizeMappingRepository;
        }

        public async Task<List<Data.Entities.ProductEggSizeMapping>> GetByProductIdAsync(Guid productId, string[] includes = null)
        {
            var mapping = await _ProductEggSizeMappingRepository.GetByProductIdAsync(productId, includes);
            return mapping;
        }
        /// <summary>
        /// A null filter and includes are passed through unchanged; deleted mappings are left out
        /// unless includeDeleted is true.
        /// </summary>
        public async Task<List<Data.Entities.ProductEggSizeMapping>> GetAllAsync(Data.Filters.ProductEggSizeMappingFilter filter = null, string[] includes = null, bool includeDeleted = false)
        {
            var mapping = await _ProductEggSizeMappingRepository.GetAllAsync(filter, includes, includeDeleted);
            return mapping;
        }
    }
}
