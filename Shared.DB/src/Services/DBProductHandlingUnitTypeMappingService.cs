/*
 * Serves product handling unit type mapping entities. Saving and the other shared operations come
 * from the base service, and this class adds a filtered list read.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using Shared.Common;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.DB.Interfaces;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.DB.Services
{
    public class DBProductHandlingUnitTypeMappingService : DBBaseEntityService<ProductHandlingUnitTypeMapping>, IProductHandlingUnitTypeMappingService {
        private readonly IProductHandlingUnitTypeMappingRepository _productHandlingUnitTypeMappingRepository;

        public DBProductHandlingUnitTypeMappingService(
            AppDbContext dbContext,
            IProductHandlingUnitTypeMappingRepository repository,
            IEntityEventStore entityEventStore
            ) : base(dbContext, repository, entityEventStore) {
            // The repository is also kept here under its specific interface, because the filtered
            // GetAllAsync overload is not reachable through the base service's general reference.
            _productHandlingUnitTypeMappingRepository = repository;
        }

        /// <summary>
        /// Passes the filter, the navigation includes and the deleted flag to the repository and
        /// returns its list unchanged.
        /// </summary>
        public async Task<List<ProductHandlingUnitTypeMapping>> GetAllAsync(ProductHandlingUnitTypeMappingFilter? filter = null, string[]? includes = null, bool includeDeleted = false) {
            var all = await _productHandlingUnitTypeMappingRepository.GetAllAsync(filter, includes, includeDeleted);
            return all;
        }
    }
}
