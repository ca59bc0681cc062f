using Shared.DB.Interfaces;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.Interfaces;
using Shared.Events.Interfaces;
namespace Shared.DB.Services;

/// <summary>
/// Egg defect service with only the base entity operations.
/// </summary>
public class DBEggDefectService : DBBaseEntityService<EggDefect>, IEggDefectService
{
  public DBEggDefectService(
    AppDbContext dbContext,
    IEggDefectRepository eggDefectRepository,
    IEntityEventStore entityEventStore
  ) : base(dbContext, eggDefectRepository, entityEventStore)
  {
  }
}
