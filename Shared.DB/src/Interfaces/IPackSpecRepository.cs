/*
 * Extends the base repository for PackSpec with a single, nullable lookup by code.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

public interface IPackSpecRepository : IBaseEntityRepository<PackSpec>
{
  Task<PackSpec?> FindByCodeAsync(string code, string[]? includes = null);
}
