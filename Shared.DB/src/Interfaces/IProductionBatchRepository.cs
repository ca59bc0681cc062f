/*
 * Extends the base repository for ProductionBatch with the list of batches belonging to one
 * production run id.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

public interface IProductionBatchRepository : IBaseEntityRepository<Shared.Data.Entities.ProductionBatch>
{
  Task<List<ProductionBatch>> GetByProductionRunIdAsync(Guid productionRunId, string[]? includes = null);
}
