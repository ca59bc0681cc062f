/*
 * Exposes EggGrade entities through DBBaseEntityService. It hands the context, the grade
 * repository and the event store to the base constructor.
 */
using Shared.DB.Interfaces;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.Interfaces;
using Shared.Events.Interfaces;
namespace Shared.DB.Services;

public class DBEggGradeService : DBBaseEntityService<EggGrade>, IEggGradeService
{
  public DBEggGradeService(
    AppDbContext dbContext,
    IEggGradeRepository productTypeRepository,
    IEntityEventStore entityEventStore
    ) : base(dbContext, productTypeRepository, entityEventStore)
  {
  }

}
