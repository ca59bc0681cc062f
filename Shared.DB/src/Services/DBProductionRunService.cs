/*
 * Saves production runs together with their child batches, products and supplies inside one
 * database transaction, and records each packed unit against the production order the run's
 * product belongs to. SaveAsync validates the run, and then _saveAsync reduces loaded references
 * to their foreign-key ids, writes the run row and reconciles each child list with the stored
 * rows. IncrementProductionRunProductQuantityByEggGraderIdAsync handles one packed unit, found by
 * egg grader and GTIN, under a process-wide gate and its own transaction. It finds the unfinished
 * run, its current batch and the matching product, raises the order's counters, and spreads egg
 * and packing-material consumption over allocations tied to that batch. The database context and
 * the event store come from the base service, and every write here goes through them or through
 * the injected repositories and services.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.Data.Exceptions;
using Shared.Data.Filters;
using Shared.Data.Enums;
using Shared.Data.Models;
using Shared.Interfaces;
using Shared.Common;
using Shared.Common.Services;
using Shared.Common.Validators;
using Shared.DB.Interfaces;
using Shared.Util;
using Shared.Events.Interfaces;
using Shared.Events;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using Shared.Common.Models;

namespace Shared.DB.Services;

/// <summary>
/// Builds on the generic entity service for ProductionRun, and adds repositories for the three
/// child tables plus the document, location, lot type, product and replenishment services that only
/// the increment path uses.
/// </summary>
public class DBProductionRunService(AppDbContext dbContext, IDocumentService documentService, ILocationService locationService, ILotTypeService lotTypeService, IProductService productService, IProductionBatchRepository productionBatchRepository,
    ProductionReplenishmentService productionReplenishmentService, IProductionRunRepository productionRunRepository, IProductionRunProductRepository productionRunProductRepository, IProductionRunSupplyRepository productionRunSupplyRepository, 
    IEntityEventStore entityEventStore)
    : DBBaseEntityService<ProductionRun>(dbContext, productionRunRepository, entityEventStore), IProductionRunService {
    private readonly IDocumentService _documentService = documentService;
    private readonly ILocationService _locationService = locationService;
    private readonly ILotTypeService _lotTypeService = lotTypeService;
    private readonly IProductService _productService = productService;
    private readonly IProductionBatchRepository _productionBatchRepository = productionBatchRepository;
    private readonly ProductionReplenishmentService _productionReplenishmentService = productionReplenishmentService;
    private readonly IProductionRunRepository _productionRunRepository = productionRunRepository;
    private readonly IProductionRunProductRepository _productionRunProductRepository = productionRunProductRepository;
    private readonly IProductionRunSupplyRepository _productionRunSupplyRepository = productionRunSupplyRepository;
    /// <summary>
    /// Each service instance builds its own validator, and SaveAsync refuses any run that it
    /// reports as invalid.
    /// </summary>
    private readonly ProductionRunValidator _productionRunValidator = new ProductionRunValidator();

    /// <summary>
    /// Hands the call straight to the repository and returns null when no unfinished run exists for
    /// the grader; the increment path turns that null into ProductionRunNotFoundException.
    /// </summary>
    public async Task<ProductionRun?> FindUnfinishedByEggGraderIdAsync(Guid eggGraderId, string[]? includes = null) {
        var result = await _productionRunRepository.FindUnfinishedByEggGraderIdAsync(eggGraderId, includes);
        return result;
    }

    /// <summary>
    /// Hands the call straight to the repository, passing includes through unchanged.
    /// </summary>
    public async Task<List<ProductionRun>> GetUnfinishedAsync(string[]? includes = null) {
        var result = await _productionRunRepository.GetUnfinishedAsync(includes);
        return result;
    }

    /// <summary>
    /// Validation runs before anything is written, so an invalid run throws a plain Exception
    /// carrying the validator's reason and leaves the database untouched.
    /// </summary>
    public override async Task<ProductionRun> SaveAsync(ProductionRun productionRun) {
        var validation = _productionRunValidator.Validate(productionRun);
        if (!validation.IsValid) {
            throw new Exception("Ciclo produção inválido: " + validation.Reason);
        } 
        // Captured before the save because _saveAsync swaps the run for the repository's result,
        // which the child sync steps need to carry an Id.
        var isNew = productionRun.Id == null;
        var result = await _saveAsync(productionRun);
        if (isNew) {
            // Events are raised only after _saveAsync has committed, so a save that rolls back
            // raises no event.
            await _entityEventStore.Raise(new EntityCreatedEvent<ProductionRun>(result));
        } else {
            await _entityEventStore.Raise(new EntityUpdatedEvent<ProductionRun>(result));
        }
        return result;
    }

    /// <summary>
    /// Each loaded navigation reference is copied into its foreign-key id and then cleared, so the
    /// write sets only the key columns. When a navigation is null, the id already on the run is
    /// kept as it is.
    /// </summary>
    private async Task<ProductionRun> _saveAsync(ProductionRun productionRun) {
        if (productionRun.EggProductionSystem != null) {
            productionRun.EggProductionSystemId = productionRun.EggProductionSystem.Id;
            productionRun.EggProductionSystem = null;
        }
        if (productionRun.OriginLocation != null) {
            productionRun.OriginLocationId = productionRun.OriginLocation.Id;
            productionRun.OriginLocation = null;
        }
        if (productionRun.DestinationLocation != null) {
            productionRun.DestinationLocationId = productionRun.DestinationLocation.Id;
            productionRun.DestinationLocation = null;
        }
        if (productionRun.EggGrader != null) {
            productionRun.EggGraderId = productionRun.EggGrader.Id;
            productionRun.EggGrader = null;
        }
        if (productionRun.ProductionRunStatus != null) {
            productionRun.ProductionRunStatusId = productionRun.ProductionRunStatus.Id;
            productionRun.ProductionRunStatus = null;
        }
        if (productionRun.PackingCenterLocation != null) {
            productionRun.PackingCenterLocationId = productionRun.PackingCenterLocation.Id;
            productionRun.PackingCenterLocation = null;
        }
        // Covers the run row and all three child tables. Any exception rolls everything back and
        // is rethrown unchanged.
        using (var transaction = await _dbContext.Database.BeginTransactionAsync()) {
            try {
                // Child lists are detached before the run row is written, so the add or update
                // touches only the run. A null list becomes empty, and the sync step then deletes
                // every stored child of that kind.
                List<ProductionBatch> productionBatches = productionRun.ProductionBatches ?? [];
                productionRun.ProductionBatches = null;
                List<ProductionRunProduct> productionRunProducts = productionRun.ProductionRunProducts ?? [];
                productionRun.ProductionRunProducts = null;
                List<ProductionRunSupply> productionRunSupplies = productionRun.ProductionRunSupplies ?? [];
                productionRun.ProductionRunSupplies = null;
                // A null Id means the run is new and is added; otherwise it is updated. Either way
                // the returned entity replaces the local reference.
                if (productionRun.Id == null) {
                    productionRun = await _productionRunRepository.AddAsync(productionRun);
                } else {
                    productionRun = await _productionRunRepository.UpdateAsync(productionRun);
                }
                // Runs after the run row is written, so children of a new run can take its Id.
                // Batches, then products, then supplies are reconciled one after another inside
                // the same transaction.
                await SyncProductionBatches(productionRun, productionBatches);
                await SyncProductionRunProducts(productionRun, productionRunProducts);
                await SyncProductionRunSupplies(productionRun, productionRunSupplies);
                await transaction.CommitAsync();
                return productionRun;
            } catch {
                await transaction.RollbackAsync();
                throw;
            }
        }
    }

    /// <summary>
    /// Makes the stored batches match the incoming list. For example, stored ids {A, B} and
    /// incoming [A, new] delete B, add the new batch and update A.
    /// </summary>
    private async Task SyncProductionBatches(ProductionRun productionRun, List<ProductionBatch> productionBatches) {
        var existingRecords = await _productionBatchRepository.GetByProductionRunIdAsync(productionRun.Id!.Value);
        var recordsToAdd = productionBatches.Where(ps => ps.Id == null).ToList();
        var recordsToUpdate = productionBatches.Where(ps => ps.Id != null).ToList();
        // Compares by Id only, so a stored batch survives only if some incoming item carries its
        // Id. Deletes run before any adds or updates.
        var recordsToRemove = existingRecords.ExceptBy(recordsToUpdate.Select(cps => cps.Id), ps => ps.Id).ToList();
        foreach (var record in recordsToRemove) {
            await _productionBatchRepository.DeleteAsync(record);
        }
        foreach (var record in recordsToAdd) {
            // Every incoming batch, new or existing, is pointed at this run before it is saved.
            record.ProductionRunId = productionRun.Id;
            await SaveProductionBatchAsync(record);
        }
        foreach (var record in recordsToUpdate) {
            record.ProductionRunId = productionRun.Id;
            await SaveProductionBatchAsync(record);
        }
    }

    /// <summary>
    /// Public entry point for a single batch; it passes this service's own repository into the
    /// static overload.
    /// </summary>
    public async Task SaveProductionBatchAsync(ProductionBatch productionBatch) =>
        await SaveProductionBatchAsync(_productionBatchRepository, productionBatch);

    /// <summary>Also saves single batches for DBProductionBatchService; returns the saved batch.</summary>
    internal static async Task<ProductionBatch> SaveProductionBatchAsync(IProductionBatchRepository productionBatchRepository, ProductionBatch productionBatch) {
        // ProductionRun is cleared without copying its Id, so the caller must set ProductionRunId
        // beforehand, as the sync step does. Series, packing center and production system are
        // reduced to their ids.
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
        // Adds when Id is null and updates otherwise, returning the repository's result either
        // way.
        if (productionBatch.Id == null) {
            return await productionBatchRepository.AddAsync(productionBatch);
        } else {
            return await productionBatchRepository.UpdateAsync(productionBatch);
        }
    }

    /// <summary>
    /// Reconciles run products the same way as batches: stored rows missing from the incoming Ids
    /// are deleted, id-less items are added and the rest are updated.
    /// </summary>
    private async Task SyncProductionRunProducts(ProductionRun productionRun, List<ProductionRunProduct> productionRunProducts) {
        var existingRecords = await _productionRunProductRepository.GetByProductionRunIdAsync(productionRun.Id!.Value);
        var recordsToAdd = productionRunProducts.Where(ps => ps.Id == null).ToList();
        var recordsToUpdate = productionRunProducts.Where(ps => ps.Id != null).ToList();
        var recordsToRemove = existingRecords.ExceptBy(recordsToUpdate.Select(cps => cps.Id), ps => ps.Id).ToList();
        foreach (var record in recordsToRemove) {
            await _productionRunProductRepository.DeleteAsync(record);
        }
        foreach (var record in recordsToAdd) {
            record.ProductionRunId = productionRun.Id;
            await SaveProductionRunProductAsync(record);
        }
        foreach (var record in recordsToUpdate) {
            record.ProductionRunId = productionRun.Id;
            await SaveProductionRunProductAsync(record);
        }
    }

    /// <summary>
    /// Reduces the order document, product, BOM, packaging and production state to their ids before
    /// writing. Unlike the batch save, it returns nothing.
    /// </summary>
    public async Task SaveProductionRunProductAsync(ProductionRunProduct productionRunProduct) {
        if (productionRunProduct.ProductionOrderDocument != null) {
            productionRunProduct.ProductionOrderDocumentId = productionRunProduct.ProductionOrderDocument.Id;
            productionRunProduct.ProductionOrderDocument = null;
        }
        if (productionRunProduct.Product != null) {
            productionRunProduct.ProductId = productionRunProduct.Product.Id;
            productionRunProduct.Product = null;
        }
        if (productionRunProduct.BOM != null) {
            productionRunProduct.BOMId = productionRunProduct.BOM.Id;
            productionRunProduct.BOM = null;
        }
        if (productionRunProduct.ProductPackaging != null) {
            productionRunProduct.ProductPackagingId = productionRunProduct.ProductPackaging.Id;
            productionRunProduct.ProductPackaging = null;
        }
        if (productionRunProduct.ProductionState != null) {
            productionRunProduct.ProductionStateId = productionRunProduct.ProductionState.Id;
            productionRunProduct.ProductionState = null;
        }
        if (productionRunProduct.Id == null) {
            await _productionRunProductRepository.AddAsync(productionRunProduct);
        } else {
            await _productionRunProductRepository.UpdateAsync(productionRunProduct);
        }
    }

    /// <summary>
    /// Reconciles run supplies with the same delete, add and update rule that the batches and
    /// products use.
    /// </summary>
    private async Task SyncProductionRunSupplies(ProductionRun productionRun, List<ProductionRunSupply> productionRunSupplies) {
        var existingRecords = await _productionRunSupplyRepository.GetByProductionRunIdAsync(productionRun.Id!.Value);
        var recordsToAdd = productionRunSupplies.Where(ps => ps.Id == null).ToList();
        var recordsToUpdate = productionRunSupplies.Where(ps => ps.Id != null).ToList();
        var recordsToRemove = existingRecords.ExceptBy(recordsToUpdate.Select(cps => cps.Id), ps => ps.Id).ToList();
        foreach (var record in recordsToRemove) {
            await _productionRunSupplyRepository.DeleteAsync(record);
        }
        foreach (var record in recordsToAdd) {
            record.ProductionRunId = productionRun.Id;
            await SaveProductionRunSupplyAsync(record);
        }
        foreach (var record in recordsToUpdate) {
            record.ProductionRunId = productionRun.Id;
            await SaveProductionRunSupplyAsync(record);
        }
    }

    /// <summary>
    /// Reduces the production system, pavilion, supplier, lot and supply status to their ids, then
    /// adds or updates depending on whether Id is null.
    /// </summary>
    public async Task SaveProductionRunSupplyAsync(ProductionRunSupply productionRunSupply) {
        if (productionRunSupply.EggProductionSystem != null) {
            productionRunSupply.EggProductionSystemId = productionRunSupply.EggProductionSystem.Id;
            productionRunSupply.EggProductionSystem = null;
        }
        if (productionRunSupply.Pavillion != null) {
            productionRunSupply.PavillionId = productionRunSupply.Pavillion.Id;
            productionRunSupply.Pavillion = null;
        }
        if (productionRunSupply.Supplier != null) {
            productionRunSupply.SupplierId = productionRunSupply.Supplier.Id;
            productionRunSupply.Supplier = null;
        }
        if (productionRunSupply.Lot != null) {
            productionRunSupply.LotId = productionRunSupply.Lot.Id;
            productionRunSupply.Lot = null;
        }
        if (productionRunSupply.ProductionRunSupplyStatus != null) {
            productionRunSupply.ProductionRunSupplyStatusId = productionRunSupply.ProductionRunSupplyStatus.Id;
            productionRunSupply.ProductionRunSupplyStatus = null;
        }
        if (productionRunSupply.Id == null) {
            await _productionRunSupplyRepository.AddAsync(productionRunSupply);
        } else {
            await _productionRunSupplyRepository.UpdateAsync(productionRunSupply);
        }
    }

    /// <summary>
    /// A single-permit gate shared by every instance of this class in the process, so increments
    /// for all graders run one at a time. The wait has no timeout.
    /// </summary>
    private static readonly SemaphoreSlim _incrementGate = new(1, 1);

    /// <summary>
    /// Records one packed unit of the run product whose packaging GTIN matches, on the grader's
    /// unfinished run. Any failed check throws before commit, so no counter moves.
    /// </summary>
    public async Task<ProductionRun> IncrementProductionRunProductQuantityByEggGraderIdAsync(Guid eggGraderId, string gtin) {
        await _incrementGate.WaitAsync();
        try {
            // Opened only after the gate is held, so two increments never overlap their reads and
            // writes of the same order lines.
            using var transaction = await _dbContext.Database.BeginTransactionAsync();
            try {
                // Loads the run with the navigation set in ProductionRunUtil.Includes, which the
                // model, the grader mapping and the supplies below read from.
                ProductionRun productionRun = await FindUnfinishedByEggGraderIdAsync(eggGraderId, ProductionRunUtil.Includes)
                    ?? throw new ProductionRunNotFoundException("ProductionRun not found.");
                ProductionRunModel productionRunModel = new(productionRun);
                // Counts go only to the run's current batch. No current batch, or one that
                // ProductionBatchUtil reports as incomplete, stops the increment.
                ProductionBatchModel currentProductionBatch = productionRunModel.CurrentProductionBatch
                    ?? throw new ProductionBatchNotFoundException("Current ProductionBatch not found.");
                ProductionBatch currentProductionBatchEntity = currentProductionBatch.GetEntity();
                if (!ProductionBatchUtil.IsComplete(currentProductionBatchEntity)) {
                    throw new Exception("Current ProductionBatch is incomplete.");
                }
                // When several run products share the GTIN, the first one is used. When none
                // match, ProductionRunProductNotFoundException is thrown.
                var prpEnumerable = (productionRun.ProductionRunProducts ?? []).Where(prp => prp.ProductPackaging?.GTIN == gtin);
                if (prpEnumerable == null || prpEnumerable.Count() == 0) {
                    throw new ProductionRunProductNotFoundException();
                }
                ProductionRunProductModel productionRunProduct = new(prpEnumerable.First());
                // The product must point to a production order, which is reloaded by id with
                // DocumentOPIncludes so that its lines, allocations and batch links are present.
                if (productionRunProduct.ProductionOrderDocument == null) {
                    throw new ProductionOrderNotFoundException();
                }
                var productionOrderEntity = await _documentService.FindByIdAsync(productionRunProduct.ProductionOrderDocument.Id!.Value, DocumentUtil.DocumentOPIncludes);
                var productionOrder = productionOrderEntity ?? throw new ProductionOrderNotFoundException();
                // Keeps one link row per batch on the order. A missing link for the current batch
                // is created at zero and then incremented below.
                productionOrder.DocumentProductionBatches ??= [];
                DocumentProductionBatch? productionOrderDocumentProductionBatch = productionOrder.DocumentProductionBatches.FirstOrDefault(dpb => dpb.ProductionBatchId == currentProductionBatchEntity.Id);
                if (productionOrderDocumentProductionBatch == null) {
                    productionOrderDocumentProductionBatch = new() {
                        DocumentId = productionOrder.Id,
                        ProductionBatchId = currentProductionBatchEntity.Id,
                        Quantity = 0
                    };
                    productionOrder.DocumentProductionBatches.Add(productionOrderDocumentProductionBatch);
                }

                Console.WriteLine("Increment - BatchCode: " + currentProductionBatchEntity.BatchCode);
                Console.WriteLine("Increment - TradeLot: " + currentProductionBatchEntity.TradeLotCode);

                // Both the order's QuantityProduced and the current batch's link rise by exactly
                // one on each call.
                productionOrder.DocumentLines ??= [];
                productionOrder.QuantityProduced += 1;
                productionOrderDocumentProductionBatch.Quantity += 1;

                // Computes replenishments from a fresh model of the same run for this product.
                // Those whose product type code is "rawegg" are the stock sources for eggs.
                List<ProductionReplenishmentModel> replenishments = await _productionReplenishmentService.CalculateReplenishmentsAsync(new ProductionRunModel(productionRun), productionRunProduct.Id);
                var rawEggReplenishments = replenishments.Where(r => r.Product.ProductType.Code == "rawegg").ToList();
                // The divisor starts at the number of raw-egg replenishments, and each accumulator
                // supply adds one below. With no sources at all it stays 0, but both loops that
                // divide are then empty, so no division happens.
                var rawEggDiv = rawEggReplenishments.Count();
                // Both factors default to 1. For example, with no BOM and packaging of 12, each
                // unit consumes 12 eggs.
                decimal bomQuantity = 1m;
                decimal packagingQuantity = 1m;
                if (productionRunProduct.ProductPackaging != null) {
                    packagingQuantity = productionRunProduct.ProductPackaging.Quantity;
                }
                if (productionRunProduct.BOM != null) {
                    bomQuantity = (decimal)productionRunProduct.BOM.FreshEggQuantity;
                }

                // The order keeps one egg-input line, found by its type. A new one is ordered at
                // BOM × packaging × planned; for example, 1 × 6 × 100 gives 600 in the base unit.
                DocumentLine? eggInputComponentLine = productionOrder.DocumentLines.FirstOrDefault(dl => dl.DocumentLineType == DocumentLineType.EggInputComponent);
                if (eggInputComponentLine == null) {
                    eggInputComponentLine = new DocumentLine {
                        DocumentLineType = DocumentLineType.EggInputComponent,
                        OrderedQuantity = bomQuantity * packagingQuantity * productionOrder.QuantityPlanned,
                        Quantity = 0,
                        DocumentId = productionOrder.Id!.Value,
                        UOMId = UOM.BaseUnitId
                    };
                    productionOrder.DocumentLines.Add(eggInputComponentLine);
                }
                eggInputComponentLine.DocumentLineAllocations ??= [];
                // The grader is needed to map the product's lanes to zones.
                if (productionRunModel.EggGrader == null) {
                    throw new ArgumentException("ProductionRunModel must have an EggGrader defined.");
                }
                EggGraderModel eggGraderModel = new(productionRunModel.EggGrader);
                // Keeps the zone keys whose lane lists share at least one lane with the product.
                // For example, mapping {1:[1,2], 2:[3,4]} with product lanes [2] gives zones [1].
                // An empty result throws.
                List<int> zones = eggGraderModel.TrackLaneMappings.Where(kvp => kvp.Value.Intersect(productionRunProduct.Lanes).Any()).Select(kvp => kvp.Key).ToList();
                if (!zones.Any()) {
                    throw new Exception("EggGrader does not have any TrackGroupLaneMappings defined.");
                }
                // The production location is loaded by its fixed id and becomes the destination of
                // every allocation created below.
                var productionRunSupplies = productionRunModel.ProductionRunSupplies ?? [];
                var productionLocation = await _locationService.FindByIdAsync(Location.ProductionId);
                List<DocumentLineAllocation> accumulatorAllocations = [];
                // Only supplies with status code "active" whose zones overlap the product's zones
                // take part. Zones are stored as text, and int.Parse throws on a non-numeric
                // entry.
                foreach (var productionRunSupply in productionRunSupplies.Where(s => s.ProductionRunSupplyStatus.Code == "active")) {
                    if (productionRunSupply.Zones.Select(z => int.Parse(z)).Intersect(zones).Any()) {
                        if (productionRunSupply.InfeedTypeCode == InfeedTypeCode.Accumulator) {
                            if (productionRunSupply.Pavillion == null) {
                                throw new Exception("Pavillion is required for Accumulator infeed type.");
                            }
                            // There must be exactly one active, grade A raw-egg product for the
                            // supply's production system; zero or several throw.
                            var products = await _productService.GetAllAsync(new ProductFilter { ActivityStatusId = ActivityStatus.ActiveId, ProductTypeIds = [ProductType.RawEggId], EggProductionSystemId = productionRunSupply.EggProductionSystemId, EggGradeId = EggGrade.AId }, ["EggProductionSystem", "ProductType", "StockTrackingType"]);
                            if (products.Count() != 1) {
                                throw new Exception("There should be exactly one product for the given EggProductionSystem and ProductType.");
                            }
                            var lotType = await _lotTypeService.FindByIdAsync(LotType.RawEggId) ?? throw new Exception("Hatchery Lot Type not found.");
                            rawEggDiv += 1;
                            var product = products.First();
                            // Builds a lot dated today from the order series, product, production
                            // system and pavilion producer code. Allocations are matched on those
                            // lot fields rather than the lot Id, so later calls on the same day
                            // reuse the same allocation.
                            var lot = LotUtil.CreateHatcheryLot(lotType, productionOrder.Series, product, DateTime.Today, productionRunSupply.EggProductionSystem, productionRunSupply.Pavillion.EggProducerCode);
                            // Matching also requires the pavilion as origin and the current batch,
                            // so a new batch or a new day starts a separate allocation.
                            var eggInputComponentAllocationOfSameLot = eggInputComponentLine.DocumentLineAllocations.FirstOrDefault(dla => dla.Lot != null && dla.Lot.LayDate == lot.LayDate && dla.Lot.EggProductionSystemId == lot.EggProductionSystem!.Id && dla.Lot.EggProducerCode == lot.EggProducerCode && dla.ProductId == product.Id &&
                                dla.OriginLocationId == productionRunSupply.Pavillion.Id &&
                                dla.ProductionBatch.Id == currentProductionBatchEntity.Id);
                            // A new allocation starts at zero and carries the built lot object.
                            // Its share is added after the supply loop finishes.
                            if (eggInputComponentAllocationOfSameLot == null) {
                                eggInputComponentAllocationOfSameLot = new DocumentLineAllocation {
                                    DocumentId = productionOrder.Id!.Value,
                                    DocumentLineId = eggInputComponentLine.Id,
                                    Product = product,
                                    ProductId = product.Id,
                                    UOM = product.UOM,
                                    UOMId = product.UOMId,
                                    Quantity = 0,
                                    Lot = lot,
                                    LotId = lot?.Id,
                                    OriginLocation = productionRunSupply.Pavillion,
                                    DestinationLocation = productionLocation,
                                    ProductionBatch = currentProductionBatchEntity
                                };
                                eggInputComponentLine.DocumentLineAllocations.Add(eggInputComponentAllocationOfSameLot);
                            }
                            // Each accumulator-fed supply adds one to rawEggDiv, so one packed
                            // unit's eggs are split evenly across every raw-egg source. Example: a
                            // BOM of 1 fresh egg, packaging of 6 and one replenished raw-egg stock
                            // plus one accumulator supply gives rawEggDiv 2 and adds 3 to each
                            // allocation. The share is added once all sources are counted.
                            accumulatorAllocations.Add(eggInputComponentAllocationOfSameLot);
                        }
                    }
                }
                // Every allocation collected above gets one share. Two supplies that resolve to
                // the same allocation appear twice in the list, so that allocation gets two
                // shares.
                foreach (var accumulatorAllocation in accumulatorAllocations) {
                    accumulatorAllocation.Quantity += (bomQuantity * packagingQuantity) / (decimal)rawEggDiv;
                    // The line total is recomputed from all of its allocations, including those of
                    // earlier batches and calls.
                    eggInputComponentLine.Quantity = eggInputComponentLine.DocumentLineAllocations.Sum(dla => dla.Quantity);
                }
                // Each raw-egg replenishment needs at least one line, or "Sem abastecimento" is
                // thrown. Only the first line's stock level is consumed.
                foreach (var rawEggReplenishment in rawEggReplenishments) {
                    if (!rawEggReplenishment.Lines.Any()) {
                        throw new Exception("Sem abastecimento");
                    }
                    var line = rawEggReplenishment.Lines.First();
                    var stockLevel = line.StockLevel;

                    // Matches on lot Id, product, origin handling unit, location and current
                    // batch. A null handling unit on the stock level matches only allocations that
                    // have no handling unit.
                    var eggInputComponentAllocationOfSameLot = eggInputComponentLine.DocumentLineAllocations.FirstOrDefault(dla => dla.Lot != null && dla.Lot.Id == stockLevel.Lot.Id && dla.ProductId == stockLevel.Product.Id && dla.OriginHandlingUnitId == stockLevel.HandlingUnit?.Id && dla.OriginLocationId == stockLevel.Location.Id && dla.ProductionBatch.Id == currentProductionBatchEntity.Id);
                    if (eggInputComponentAllocationOfSameLot == null) {
                        eggInputComponentAllocationOfSameLot = new DocumentLineAllocation {
                            DocumentId = productionOrder.Id!.Value,
                            DocumentLineId = eggInputComponentLine.Id,
                            Product = stockLevel.Product,
                            ProductId = stockLevel.Product.Id,
                            UOM = stockLevel.Product.UOM,
                            UOMId = stockLevel.Product.UOMId,
                            Quantity = 0,
                            Lot = stockLevel.Lot,
                            LotId = stockLevel.Lot?.Id,
                            OriginHandlingUnit = stockLevel.HandlingUnit,
                            OriginLocation = stockLevel.Location,
                            DestinationLocation = productionLocation,
                            ProductionBatch = currentProductionBatchEntity
                        };
                        eggInputComponentLine.DocumentLineAllocations.Add(eggInputComponentAllocationOfSameLot);
                    }
                    // Uses the same share as the accumulators. For example, packaging 12, BOM 1
                    // and three sources give rawEggDiv 3, so each source gets 4 and the line grows
                    // by 12 per unit.
                    eggInputComponentAllocationOfSameLot.Quantity += (bomQuantity * packagingQuantity) / (decimal)rawEggDiv;
                    eggInputComponentLine.Quantity = eggInputComponentLine.DocumentLineAllocations.Sum(dla => dla.Quantity);
                }
                // Existing product-and-packaging lines are taken once here, and both the BOM loop
                // and the packaging loop look up lines in this list.
                List<DocumentLine> productLines = productionOrder.DocumentLines.Where(dl => dl.DocumentLineType == DocumentLineType.ProductAndPackaging).ToList();
                if (productionRunProduct.BOM?.Lines != null && productionRunProduct.BOM.Lines.Count > 0) {
                    foreach (var bomLine in productionRunProduct.BOM.Lines) {
                        Product product = bomLine.Product;
                        // Only BOM components whose product type code is "packingmaterial" are
                        // consumed here; other BOM lines are skipped.
                        if (product.ProductType.Code == "packingmaterial") {
                            DocumentLine? productLine = productLines.FirstOrDefault(cl => cl.Product?.Id == product.Id);
                            if (productLine == null) {
                                // A new line is ordered at BOM quantity × packaging × planned. For
                                // example, 0.5 × 6 × 100 gives 300.
                                productLine = new DocumentLine {
                                    Product = product,
                                    ProductId = product.Id,
                                    UOM = product.UOM,
                                    UOMId = product.UOMId,
                                    DocumentLineType = DocumentLineType.ProductAndPackaging,
                                    OrderedQuantity = bomLine.ProductQuantity * packagingQuantity * productionOrder.QuantityPlanned,
                                    Quantity = 0,
                                    DocumentId = productionOrder.Id!.Value
                                };
                                productionOrder.DocumentLines.Add(productLine);
                            }
                            productLine.DocumentLineAllocations ??= [];
                            
                            // The source is the first line of this product's replenishment, if
                            // there is one. With no replenishment, the handling unit and lot stay
                            // null and the allocation is keyed on nulls.
                            ProductionReplenishmentModel? productReplenishment = replenishments.FirstOrDefault(r => r.Product.Id == product.Id);
                            ProductionReplenishmentLineModel? productReplenishmentLine = productReplenishment?.Lines.FirstOrDefault();
                            StockLevel? stockLevel = productReplenishmentLine?.StockLevel;
                            HandlingUnit? originHandlingUnit = null;
                            Lot? lot = null;
                            if (stockLevel != null) {
                                originHandlingUnit = stockLevel.HandlingUnit;
                                lot = stockLevel.Lot;
                            }
                            // One allocation is kept per handling unit, lot, product and current
                            // batch.
                            DocumentLineAllocation? productDocumentLineAllocation = productLine.DocumentLineAllocations.FirstOrDefault(dla => dla.OriginHandlingUnitId == originHandlingUnit?.Id && dla.LotId == lot?.Id && dla.ProductId == product.Id && dla.ProductionBatch.Id == currentProductionBatchEntity.Id);
                            if (productDocumentLineAllocation == null) {
                                // New packing-material allocations take the order's origin
                                // location, not the stock level's location.
                                var documentProductionBatch = new DocumentLineAllocation() {
                                    DocumentId = productionOrder.Id!.Value,
                                    DocumentLineId = productLine.Id,
                                    Product = product,
                                    ProductId = product.Id,
                                    UOM = product.UOM,
                                    UOMId = product.UOMId,
                                    Quantity = 0,
                                    OriginHandlingUnitId = originHandlingUnit?.Id,
                                    Lot = lot,
                                    LotId = lot?.Id,
                                    OriginLocation = productionOrder.OriginLocation,
                                    DestinationLocation = productionLocation,
                                    ProductionBatch = currentProductionBatchEntity
                                };
                                productDocumentLineAllocation = documentProductionBatch;
                                productLine.DocumentLineAllocations.Add(productDocumentLineAllocation);
                            }
                            // Adds BOM quantity × packaging per packed unit, with no raw-egg
                            // divisor. For example, 0.5 × 6 adds 3.
                            productDocumentLineAllocation.Quantity += (bomLine.ProductQuantity * packagingQuantity);
                            // The line total is recomputed as the sum of all of its allocations.
                            productLine.Quantity = productLine.DocumentLineAllocations.Sum(dla => dla.Quantity);
                        }
                    }
                }
                // Consumes packaging components the same way, but per packed unit rather than
                // scaled by packaging quantity.
                if (productionRunProduct.ProductPackaging?.ProductPackagingLines != null && productionRunProduct.ProductPackaging.ProductPackagingLines.Count > 0) {
                    foreach (var productPackagingLine in productionRunProduct.ProductPackaging.ProductPackagingLines) {
                        Product product = productPackagingLine.Product;
                        if (product.ProductType.Code == "packingmaterial") {
                            // Looks up the same line list taken before the BOM loop.
                            DocumentLine? packagingMaterialLine = productLines.FirstOrDefault(cl => cl.Product?.Id == product.Id);
                            if (packagingMaterialLine == null) {
                                // A new line is ordered at the packaging line quantity × planned;
                                // for example, 2 × 100 gives 200.
                                packagingMaterialLine = new DocumentLine {
                                    Product = product,
                                    ProductId = product.Id,
                                    UOM = product.UOM,
                                    UOMId = product.UOMId,
                                    DocumentLineType = DocumentLineType.ProductAndPackaging,
                                    OrderedQuantity = productPackagingLine.Quantity * productionOrder.QuantityPlanned,
                                    Quantity = 0,
                                    DocumentId = productionOrder.Id!.Value
                                };
                                productionOrder.DocumentLines.Add(packagingMaterialLine);
                            }
                            packagingMaterialLine.DocumentLineAllocations ??= [];

                            // Picks the source the same way as the BOM loop: the first
                            // replenishment line for the product, or null handling unit and lot
                            // when there is none.
                            ProductionReplenishmentModel? packagingMaterialReplenishment = replenishments.FirstOrDefault(r => r.Product.Id == product.Id);
                            ProductionReplenishmentLineModel? packagingMaterialReplenishmentLine = packagingMaterialReplenishment?.Lines.FirstOrDefault();
                            StockLevel? stockLevel = packagingMaterialReplenishmentLine?.StockLevel;
                            HandlingUnit? originHandlingUnit = null;
                            Lot? lot = null;
                            if (stockLevel != null) {
                                originHandlingUnit = stockLevel.HandlingUnit;
                                lot = stockLevel.Lot;
                            }
                            DocumentLineAllocation? packagingMaterialDocumentLineAllocation = packagingMaterialLine.DocumentLineAllocations.FirstOrDefault(dla => dla.OriginHandlingUnitId == originHandlingUnit?.Id && dla.LotId == lot?.Id && dla.ProductId == product.Id && dla.ProductionBatch.Id == currentProductionBatchEntity.Id);
                            if (packagingMaterialDocumentLineAllocation == null) {
                                var documentProductionBatch = new DocumentLineAllocation {
                                    DocumentId = productionOrder.Id!.Value,
                                    DocumentLineId = packagingMaterialLine.Id,
                                    Product = product,
                                    ProductId = product.Id,
                                    UOM = product.UOM,
                                    UOMId = product.UOMId,
                                    Quantity = 0,
                                    OriginHandlingUnitId = originHandlingUnit?.Id,
                                    Lot = lot,
                                    LotId = lot?.Id,
                                    OriginLocation = productionOrder.OriginLocation,
                                    DestinationLocation = productionLocation,
                                    ProductionBatch = currentProductionBatchEntity
                                };
                                packagingMaterialDocumentLineAllocation = documentProductionBatch;
                                packagingMaterialLine.DocumentLineAllocations.Add(packagingMaterialDocumentLineAllocation);
                            }
                            // Packaging-line material adds productPackagingLine.Quantity per
                            // packed unit, matching its planned quantity of that Quantity ×
                            // planned.
                            packagingMaterialDocumentLineAllocation.Quantity += productPackagingLine.Quantity;
                            // The line total is recomputed as the sum of all of its allocations.
                            packagingMaterialLine.Quantity = packagingMaterialLine.DocumentLineAllocations.Sum(dla => dla.Quantity);
                        }
                    }
                }
                // Raises the run product's own count by one, which is then written through its
                // entity.
                productionRunProduct.Quantity = productionRunProduct.Quantity + 1;
                // The order and the run product are written in the same transaction and committed
                // only after both writes succeed.
                await _documentService.SaveDocumentAsync(productionOrder);
                await _productionRunProductRepository.UpdateAsync(productionRunProduct.GetEntity());
                await transaction.CommitAsync();
                // Returns the run entity loaded at the start of the call.
                return productionRun;
            } catch {
                await transaction.RollbackAsync();
                throw;
            }
        }
        finally {
            // Released in finally, so a thrown exception or a rollback never leaves the gate held
            // for later increments.
            _incrementGate.Release();
        }
    }

}
