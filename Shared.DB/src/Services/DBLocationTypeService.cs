using Shared.DB.Interfaces;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.Interfaces;
using Shared.Events.Interfaces;
namespace Shared.DB.Services;

/// <summary>
/// Location type service with only the base entity operations.
/// </summary>
public class DBLocationTypeService : DBBaseEntityService<LocationType>, ILocationTypeService
{
  public DBLocationTypeService(
    AppDbContext dbContext,
    ILocationTypeRepository locationTypeRepository,
     IEntityEventStore entityEventStore
      ) : base(dbContext, locationTypeRepository, entityEventStore)
  {
  }

}
