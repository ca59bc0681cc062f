/*
 * Exposes Driver entities through DBBaseEntityService and hands it the context, the driver
 * repository and the event store.
 */
using Shared.DB.Interfaces;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.Interfaces;
using Shared.Events.Interfaces;
namespace Shared.DB.Services;

public class DBDriverService : DBBaseEntityService<Driver>, IDriverService
{

  public DBDriverService(
    AppDbContext dbContext,
    IDriverRepository driverRepository,
    IEntityEventStore entityEventStore
  ) : base(dbContext, driverRepository, entityEventStore)
  {
  }
}
