/*
 * Declares async access to ProductionRun records: lookup by Guid, the unfinished run for an egg
 * grader Guid, and full and unfinished listings. It also declares save, delete, and a quantity
 * increment keyed by an egg grader Guid and a GTIN string.
 */
using Shared.Common;
using Shared.Data.Entities;

namespace Shared.Interfaces;

public interface IProductionRunService
{
    Task<ProductionRun> FindByIdAsync(Guid id, string[] includes = null);
    Task<ProductionRun> FindUnfinishedByEggGraderIdAsync(Guid eggGraderId, string[] includes = null);
    Task<List<ProductionRun>> GetAllAsync(string[] includes = null, bool includeDeleted = false);
    Task<List<ProductionRun>> GetUnfinishedAsync(string[] includes = null);
    Task<ProductionRun> SaveAsync(ProductionRun productionRun);
    Task<bool> DeleteAsync(ProductionRun productionRun);
    Task<ProductionRun> IncrementProductionRunProductQuantityByEggGraderIdAsync(Guid eggGraderId, string gtin);
}
