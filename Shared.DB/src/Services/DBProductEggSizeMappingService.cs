/*
 * Serves product egg size mappings through the shared service interface on top of the base entity
 * service, adding two queries that hand their arguments unchanged to the mapping repository.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Shared.DB.Services
{
    public class DBProductEggSizeMappingService : DBBaseEntityService<Data.Entities.ProductEggSizeMapping>, Shared.Interfaces.IProductEggSizeMappingService
    {
        /// <summary>
        /// The same repository instance given to the base constructor, held with its
        /// mapping-specific type so the queries below can call it.
        /// </summary>
        private DB.Interfaces.IProductEggSizeMappingRepository _productEggSizeMappingRepository;

        public DBProductEggSizeMappingService(
            Data.DbContexts.AppDbContext dbContext,
            Interfaces.IProductEggSizeMappingRepository productEggSizeMappingRepository,
            Events.Interfaces.IEntityEventStore entityEventStore
        ) : base(dbContext, productEggSizeMappingRepository, entityEventStore)
        {
            _productEggSizeMappingRepository = productEggSizeMappingRepository;
        }

        public async Task<List<Data.Entities.ProductEggSizeMapping>> GetByProductIdAsync(Guid productId, string[] includes = null)
        {
            // Includes are forwarded as given, null by default.
            var mapping = await _productEggSizeMappingRepository.GetByProductIdAsync(productId, includes);
            return mapping;
        }
        public async Task<List<Data.Entities.ProductEggSizeMapping>> GetAllAsync(Data.Filters.ProductEggSizeMappingFilter filter = null, string[] includes = null, bool includeDeleted = false)
        {
            // Filter, includes and the deleted flag all pass straight through; by default the
            // filter is null and includeDeleted is false.
            var mapping = await _productEggSizeMappingRepository.GetAllAsync(filter, includes, includeDeleted);
            return mapping;
        }
    }
}
