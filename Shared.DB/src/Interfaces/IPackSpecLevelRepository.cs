/*
 * Extends the base repository for PackSpecLevel with the list of levels for one pack spec id.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

public interface IPackSpecLevelRepository : IBaseEntityRepository<PackSpecLevel>
{
  Task<List<PackSpecLevel>> GetByPackSpecIdAsync(Guid packSpecId, string[]? includes = null);
}
