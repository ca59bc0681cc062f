/*
 * Extends the base repository for ProductionRunSupply with the list for one production run id.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

public interface IProductionRunSupplyRepository : IBaseEntityRepository<ProductionRunSupply>
{
  Task<List<ProductionRunSupply>> GetByProductionRunIdAsync(Guid productionRunId, string[]? includes = null);
}
