/*
 * Extends the base repository for EggGraderProduct with the list of products for one egg grader
 * id.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

public interface IEggGraderProductRepository : IBaseEntityRepository<EggGraderProduct>
{
  Task<List<EggGraderProduct>> GetByEggGraderIdAsync(Guid eggGraderId, string[]? includes = null);
}
