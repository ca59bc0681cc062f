/*
 * Declares one async listing of PackSpecMaterial records, with an optional includeDeleted flag.
 */
using Shared.Data.Entities;

namespace Shared.Interfaces;

public interface IPackSpecMaterialService
{
    Task<List<PackSpecMaterial>> GetAllAsync(string[] includes = null, bool includeDeleted = false);
}
