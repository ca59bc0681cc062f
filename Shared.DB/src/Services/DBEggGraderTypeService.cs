/*
 * Exposes EggGraderType entities through DBBaseEntityService. It hands the context, the type
 * repository and the event store to the base constructor.
 */
using Shared.DB.Interfaces;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.Interfaces;
using Shared.Events.Interfaces;
namespace Shared.DB.Services;

public class DBEggGraderTypeService : DBBaseEntityService<EggGraderType>, IEggGraderTypeService
{

  public DBEggGraderTypeService(
    AppDbContext dbContext,
    IEggGraderTypeRepository eggGraderTypeRepository,
    IEntityEventStore entityEventStore
  ) : base(dbContext, eggGraderTypeRepository, entityEventStore)
  {
  }
}
