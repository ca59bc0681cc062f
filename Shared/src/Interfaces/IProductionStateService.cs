/*
 * Declares one async listing of ProductionState records, with an optional includeDeleted flag.
 */
using Shared.Data.Entities;

namespace Shared.Interfaces;

public interface IProductionStateService
{
    Task<List<ProductionState>> GetAllAsync(string[] includes = null, bool includeDeleted = false);
}
