/*
 * Declares one async listing of ProductionRunSupplyStatus records, with optional deleted ones.
 */
using Shared.Data.Entities;

namespace Shared.Interfaces;

public interface IProductionRunSupplyStatusService
{
    Task<List<ProductionRunSupplyStatus>> GetAllAsync(string[] includes = null, bool includeDeleted = false);
}
