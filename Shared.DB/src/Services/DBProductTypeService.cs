/*
 * Product type service with no members of its own: the constructor only forwards the context, the
 * repository and the event store to DBBaseEntityService, so every operation it offers is
 * inherited.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.DB.Services
{
    public class DBProductTypeService : DBBaseEntityService<ProductType>, IProductTypeService
    {
        public DBProductTypeService(
            AppDbContext dbContext,
            IProductTypeRepository productTypeRepository,
            IEntityEventStore entityEventStore
        ) : base(dbContext, productTypeRepository, entityEventStore)
        {
        }
    }
}
