/*
 * Extends the base repository for PackSpecMaterial with the list of materials for one pack spec
 * level id.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

public interface IPackSpecMaterialRepository : IBaseEntityRepository<PackSpecMaterial>
{
  Task<List<PackSpecMaterial>> GetByPackSpecLevelIdAsync(Guid packSpecLevelId, string[]? includes = null);
}
