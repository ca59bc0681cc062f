/*
 * Gives production state entities only the shared behaviour of the base entity service, with no
 * operations of its own.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Common;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.DB.Interfaces;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.DB.Services
{
    public class DBProductionStateService : DBBaseEntityService<ProductionState>, IProductionStateService {
        /// <summary>
        /// Hands all three dependencies straight to the base service.
        /// </summary>
        public DBProductionStateService(
            AppDbContext dbContext,
            IProductionStateRepository productionStateRepository,
            IEntityEventStore entityEventStore
            ) : base(dbContext, productionStateRepository, entityEventStore) {
        }
    }
}
