/*
 * Extends the base repository for ProductionRunProduct with the list for one production run id.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

public interface IProductionRunProductRepository : IBaseEntityRepository<ProductionRunProduct>
{
  Task<List<ProductionRunProduct>> GetByProductionRunIdAsync(Guid productionRunId, string[]? includes = null);
}
