/*
 * Exposes EggSize entities through DBBaseEntityService. It hands the context, the size repository
 * and the event store to the base constructor.
 */
using Shared.DB.Interfaces;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.Interfaces;
using Shared.Events.Interfaces;
namespace Shared.DB.Services;

public class DBEggSizeService : DBBaseEntityService<EggSize>, IEggSizeService
{
  public DBEggSizeService(
    AppDbContext dbContext,
    IEggSizeRepository eggSizeRepository,
     IEntityEventStore entityEventStore
      ) : base(dbContext, eggSizeRepository, entityEventStore)
  {
  }

}
