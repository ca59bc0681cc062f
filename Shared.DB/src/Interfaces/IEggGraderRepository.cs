/*
 * Extends the base repository for EggGrader with a single, nullable lookup by code.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

public interface IEggGraderRepository : IBaseEntityRepository<EggGrader>
{
  Task<EggGrader?> FindByCodeAsync(string code, string[]? includes = null);
}
