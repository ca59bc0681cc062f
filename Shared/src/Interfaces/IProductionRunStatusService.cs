/*
 * Declares one async listing of ProductionRunStatus records, with an optional includeDeleted flag.
 */
using Shared.Common;
using Shared.Data.Entities;

namespace Shared.Interfaces;

public interface IProductionRunStatusService
{
    Task<List<ProductionRunStatus>> GetAllAsync(string[] includes = null, bool includeDeleted = false);
}
