/*
 * Extends the base repository for EggGraderLayingHouse with the list of records for one egg grader
 * id.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

public interface IEggGraderLayingHouseRepository : IBaseEntityRepository<EggGraderLayingHouse>
{
  Task<List<EggGraderLayingHouse>> GetByEggGraderIdAsync(Guid eggGraderId, string[]? includes = null);
}
