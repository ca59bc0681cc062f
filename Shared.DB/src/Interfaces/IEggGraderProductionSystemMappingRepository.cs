/*
 * Extends the base repository for EggGraderProductionSystemMapping with the list of mappings that
 * belong to one egg grader id.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

public interface IEggGraderProductionSystemMappingRepository : IBaseEntityRepository<EggGraderProductionSystemMapping>
{
  Task<List<EggGraderProductionSystemMapping>> GetByEggGraderIdAsync(Guid eggGraderId, string[]? includes = null);
}
