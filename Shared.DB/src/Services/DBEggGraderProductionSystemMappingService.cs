/*
 * Serves EggGraderProductionSystemMapping entities through DBBaseEntityService. It keeps the
 * mapping repository so it can list every mapping that belongs to one egg grader.
 */
using Shared.DB.Interfaces;
using Shared.DB.Repositories;
using Shared.Interfaces;
using Shared.Data.Entities;
using Shared.Data.DbContexts;
using Shared.Events.Interfaces;
namespace Shared.DB.Services;

public class DBEggGraderProductionSystemMappingService :
  DBBaseEntityService<EggGraderProductionSystemMapping>,
  IEggGraderProductionSystemMappingService
{

  private readonly IEggGraderProductionSystemMappingRepository _eggGraderProductionSystemMappingRepository;

  public DBEggGraderProductionSystemMappingService(
    AppDbContext dbContext,
    IEggGraderProductionSystemMappingRepository eggGraderProductionSystemMappingRepository,
     IEntityEventStore entityEventStore
      ) : base(dbContext, eggGraderProductionSystemMappingRepository, entityEventStore)
  {
    _eggGraderProductionSystemMappingRepository = eggGraderProductionSystemMappingRepository;
  }
  /// <summary>
  /// Passes the egg grader Id and include paths unchanged to the repository and returns its list as
  /// is.
  /// </summary>
  public async Task<List<EggGraderProductionSystemMapping>> GetByEggGraderIdAsync(Guid eggGraderId, string[]? includes = null) =>
    await _eggGraderProductionSystemMappingRepository.GetByEggGraderIdAsync(eggGraderId, includes);

}
