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
        var result = await _saveAsync(productionBatch);
        if (isNew) {
            await _entityEventStore.Raise(new EntityCreatedEvent<ProductionBatch>(result));
        } else {
            await _entityEventStore.Raise(new EntityUpdatedEvent<ProductionBatch>(result));
        }
        return result;
    }

    private async Task<ProductionBatch> _saveAsync(ProductionBatch productionBatch) {
        // The back-reference is cleared so the batch save does not also write the run; the link
        // is kept only through ProductionRunId. Navigation objects become foreign keys and are
        // cleared, so the referenced entities are not inserted or attached.
        productionBatch.ProductionRun = null;
        if (productionBatch.Series != null) {
            productionBatch.SeriesId = productionBatch.Series.Id;
            productionBatch.Series = null;
        }
        if (productionBatch.PackingCenterLocation != null) {
            productionBatch.PackingCenterLocationId = productionBatch.PackingCenterLocation.Id;
            productionBatch.PackingCenterLocation = null;
        }
        if (productionBatch.EggProductionSystem != null) {
            productionBatch.EggProductionSystemId = productionBatch.EggProductionSystem.Id;
            productionBatch.EggProductionSystem = null;
        }
        if (productionBatch.Id == null) {
            return await _productionBatchRepository.AddAsync(productionBatch);
        }
        return await _productionBatchRepository.UpdateAsync(productionBatch);
    }
}
