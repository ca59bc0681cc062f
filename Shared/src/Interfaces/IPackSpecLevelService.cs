/*
 * Declares async listings of PackSpecLevel records: either all of them or those for one pack spec
 * Guid.
 */
using Shared.Data.Entities;

namespace Shared.Interfaces;

public interface IPackSpecLevelService
{
    Task<List<PackSpecLevel>> GetAllAsync(string[] includes = null, bool includeDeleted = false);
    Task<List<PackSpecLevel>> GetByPackSpecIdAsync(Guid packSpecId, string[] includes = null);
}
