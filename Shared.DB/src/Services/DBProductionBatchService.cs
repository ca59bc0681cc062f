using Shared.Common.Validators;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using Shared.Events;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.DB.Services;

/// <summary>
/// Saves single production batches (ProductionBatch_SaveAsync); the batches of a run are saved
/// with the run by DBProductionRunService.
/// </summary>
public class DBProductionBatchService(AppDbContext dbContext, IProductionBatchRepository productionBatchRepository, IEntityEventStore entityEventStore)
    : DBBaseEntityService<ProductionBatch>(dbContext, productionBatchRepository, entityEventStore), IProductionBatchService {
    private readonly IProductionBatchRepository _productionBatchRepository = productionBatchRepository;
    private readonly ProductionBatchValidator _productionBatchValidator = new ProductionBatchValidator();

    /// <summary>
    /// Validates first, while the navigation objects the validator checks are still set; an
    /// invalid batch throws with the validator's reason and nothing is written.
    /// </summary>
    public override async Task<ProductionBatch> SaveAsync(ProductionBatch productionBatch) {
        var validation = _productionBatchValidator.Validate(productionBatch);
        if (!validation.IsValid) {
            throw new Exception("Lote de produção inválido: " + validation.Reason);
        }
        // Chosen from the Id before saving, because the save assigns an Id to a new batch.
        var isNew = productionBatch.Id == null;
        var result = await DBProductionRunService.SaveProductionBatchAsync(_productionBatchRepository, productionBatch);
        if (isNew) {
            await _entityEventStore.Raise(new EntityCreatedEvent<ProductionBatch>(result));
        } else {
            await _entityEventStore.Raise(new EntityUpdatedEvent<ProductionBatch>(result));
        }
        return result;
    }
}
