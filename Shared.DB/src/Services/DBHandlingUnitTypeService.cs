/*
 * Exposes handling unit types through the shared handling unit type service interface, with all
 * behaviour coming from the base entity service built from the context, repository and event
 * store.
 */
namespace Shared.DB.Services
{
    public class DBHandlingUnitTypeService : DBBaseEntityService<Data.Entities.HandlingUnitType>, Shared.Interfaces.IHandlingUnitTypeService
    {
        public DBHandlingUnitTypeService(
            Data.DbContexts.AppDbContext dbContext,
            Interfaces.IHandlingUnitTypeRepository repository,
            Events.Interfaces.IEntityEventStore entityEventStore
        ) : base(dbContext, repository, entityEventStore)
        {
        }
    }
}
