/*
 * Declares one async save that takes and returns a ProductionBatch.
 */
using Shared.Common;
using Shared.Data.Entities;

namespace Shared.Interfaces;

public interface IProductionBatchService
{
    Task<ProductionBatch> SaveAsync(ProductionBatch productionBatch);
}
