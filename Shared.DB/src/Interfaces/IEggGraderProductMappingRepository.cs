/*
 * Extends the base repository for EggGraderProductMapping with the list of mappings for one egg
 * grader id.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

public interface IEggGraderProductMappingRepository : IBaseEntityRepository<EggGraderProductMapping>
{
  Task<List<EggGraderProductMapping>> GetByEggGraderIdAsync(Guid eggGraderId, string[]? includes = null);
}
