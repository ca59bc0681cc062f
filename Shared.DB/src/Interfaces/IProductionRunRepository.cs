/*
 * Extends the base repository for ProductionRun with a single, nullable unfinished run for one egg
 * grader id, and with a list of all unfinished runs.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

public interface IProductionRunRepository : IBaseEntityRepository<ProductionRun>
{
  Task<ProductionRun?> FindUnfinishedByEggGraderIdAsync(Guid eggGraderId, string[]? includes = null);
  Task<List<ProductionRun>> GetUnfinishedAsync(string[]? includes = null);
}
