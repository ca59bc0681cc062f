/*
 * Exposes EggProductionSystem entities through DBBaseEntityService. It hands the context, the
 * production system repository and the event store to the base constructor.
 */
using Shared.DB.Interfaces;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.Interfaces;
using Shared.Events.Interfaces;
namespace Shared.DB.Services;

public class DBEggProductionSystemService : DBBaseEntityService<EggProductionSystem>, IEggProductionSystemService
{

  public DBEggProductionSystemService(
    AppDbContext dbContext,
    IEggProductionSystemRepository eggProductionSystemRepository,
    IEntityEventStore entityEventStore
  ) : base(dbContext, eggProductionSystemRepository, entityEventStore)
  {
  }
}
