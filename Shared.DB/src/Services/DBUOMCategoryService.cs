/*
 * UOMCategory service whose constructor only forwards the context, the repository and the event
 * store to DBBaseEntityService; every operation it offers comes from that base class.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.DB.Services
{
    public class DBUOMCategoryService : DBBaseEntityService<UOMCategory>, IUOMCategoryService
    {
        public DBUOMCategoryService(
            AppDbContext dbContext,
            IUOMCategoryRepository uomCategoryRepository,
            IEntityEventStore entityEventStore
        ) : base(dbContext, uomCategoryRepository, entityEventStore)
        {
        }
    }
}
