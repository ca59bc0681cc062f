using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

/// <summary>
/// Lines of a bill of materials, listed per BOM.
/// </summary>
public interface IBOMLineRepository : IBaseEntityRepository<BOMLine>
{
  Task<List<BOMLine>> GetByBOMIdAsync(Guid bomId, string[]? includes = null);
}
