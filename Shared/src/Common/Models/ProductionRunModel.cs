/*
 * Wraps a ProductionRun entity for data binding: scalar fields are read from the entity and
 * written through SetProperty, and the entity's three child lists are mirrored into observable
 * collections by SyncCollection. Each child collection gets a handler that re-raises item property
 * changes through the matching public event; supplies and batches also get a second handler that
 * raises change notifications for the computed properties built from them. Each navigation setter
 * also sets its matching Id property, whose setter is private. GetLaneOutputs turns the run's
 * products and its open batch into one label record per numeric lane, sorted by lane.
 */
using Shared.Common.Dtos;
using Shared.Data.Entities;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Shared.Common.Models;

public class ProductionRunModel : BaseEntityModel<ProductionRun, ProductionRunModel>, IFactory<ProductionRun, ProductionRunModel>
{
    /// <summary>
    /// Chains to the entity constructor, so a model made without arguments still gets its child
    /// lists initialised and synced.
    /// </summary>
    public ProductionRunModel() : this(new ProductionRun())
    { }

    public ObservableCollection<ProductionRunProductModel> ProductionRunProducts { get; } = [];
    public ObservableCollection<ProductionRunSupplyModel> ProductionRunSupplies { get; } = [];
    public ObservableCollection<ProductionBatchModel> ProductionBatches { get; } = [];

    public event PropertyChangedEventHandler? ProductionRunProductPropertyChanged;
    public event PropertyChangedEventHandler? ProductionRunSupplyPropertyChanged;
    public event PropertyChangedEventHandler? ProductionBatchPropertyChanged;

    public ProductionRunModel(ProductionRun productionRun) : base(productionRun)
    {
        // A run loaded without children gets an empty list attached to the entity itself, so
        // SyncCollection never receives null.
        productionRun.ProductionRunProducts ??= [];
        SyncCollection(productionRun.ProductionRunProducts,
            ProductionRunProducts,
            (sender, args) => ProductionRunProductPropertyChanged?.Invoke(sender, args));

        productionRun.ProductionRunSupplies ??= [];
        // HasSupplies and EggProductionSystem have no stored value, so they are announced here
        // whenever the supplies handler fires.
        SyncCollection(productionRun.ProductionRunSupplies,
            ProductionRunSupplies,
            (sender, args) => ProductionRunSupplyPropertyChanged?.Invoke(sender, args),
            (sender, args) =>
            {
                OnPropertyChanged(nameof(HasSupplies));
                OnPropertyChanged(nameof(EggProductionSystem));
            });

        productionRun.ProductionBatches ??= [];
        // CurrentProductionBatch is derived from the batch list, so bindings are told to re-read
        // it from this handler.
        SyncCollection(productionRun.ProductionBatches,
            ProductionBatches,
            (sender, args) => ProductionBatchPropertyChanged?.Invoke(sender, args),
            (sender, args) =>
            {
                OnPropertyChanged(nameof(CurrentProductionBatch));
            });
    }

    /// <summary>
    /// Static factory required by IFactory; it simply wraps the given entity.
    /// </summary>
    public static ProductionRunModel New(ProductionRun e) => new(e);

    public Guid? Id => _entity.Id;

    public DateTime Date
    {
        get => _entity.Date;
        set => SetProperty(_entity.Date, value, _entity, (u, n) => u.Date = n);
    }

    public DateTime StartDateTime
    {
        get => _entity.StartDateTime;
        set => SetProperty(_entity.StartDateTime, value, _entity, (u, n) => u.StartDateTime = n);
    }

    public DateTime EndDateTime
    {
        get => _entity.EndDateTime;
        set => SetProperty(_entity.EndDateTime, value, _entity, (u, n) => u.EndDateTime = n);
    }

    public Guid? EggGraderId
    {
        get => _entity.EggGraderId;
        // The Id setters are private so an Id only changes through its navigation setter, keeping
        // both in step.
        private set => SetProperty(_entity.EggGraderId, value, _entity, (u, n) => u.EggGraderId = n);
    }

    public Guid? PackingCenterLocationId
    {
        get => _entity.PackingCenterLocationId;
        private set => SetProperty(_entity.PackingCenterLocationId, value, _entity, (u, n) => u.PackingCenterLocationId = n);
    }

    public DateTime? LayDate
    {
        get => _entity.LayDate;
        set => SetProperty(_entity.LayDate, value, _entity, (u, n) => u.LayDate = n);
    }

    public Guid? OriginLocationId
    {
        get => _entity.OriginLocationId;
        private set => SetProperty(_entity.OriginLocationId, value, _entity, (u, n) => u.OriginLocationId = n);
    }

    public Guid? DestinationLocationId
    {
        get => _entity.DestinationLocationId;
        private set => SetProperty(_entity.DestinationLocationId, value, _entity, (u, n) => u.DestinationLocationId = n);
    }

    public Guid? ProductionRunStatusId
    {
        get => _entity.ProductionRunStatusId;
        private set => SetProperty(_entity.ProductionRunStatusId, value, _entity, (u, n) => u.ProductionRunStatusId = n);
    }

    public EggGrader? EggGrader
    {
        get => _entity.EggGrader;
        set
        {
            SetProperty(_entity.EggGrader, value, _entity, (u, n) => u.EggGrader = n);
            // Assigning null to the navigation also clears the Id through the same
            // null-conditional.
            EggGraderId = value?.Id;
        }
    }

    public Location? PackingCenterLocation
    {
        get => _entity.PackingCenterLocation;
        set
        {
            SetProperty(_entity.PackingCenterLocation, value, _entity, (u, n) => u.PackingCenterLocation = n);
            PackingCenterLocationId = value?.Id;
        }
    }

    public Location? OriginLocation
    {
        get => _entity.OriginLocation;
        set
        {
            SetProperty(_entity.OriginLocation, value, _entity, (u, n) => u.OriginLocation = n);
            OriginLocationId = value?.Id;
        }
    }

    public Location? DestinationLocation
    {
        get => _entity.DestinationLocation;
        set
        {
            SetProperty(_entity.DestinationLocation, value, _entity, (u, n) => u.DestinationLocation = n);
            DestinationLocationId = value?.Id;
        }
    }

    public ProductionRunStatus? ProductionRunStatus
    {
        get => _entity.ProductionRunStatus;
        set
        {
            SetProperty(_entity.ProductionRunStatus, value, _entity, (u, n) => u.ProductionRunStatus = n);
            ProductionRunStatusId = value?.Id;
        }
    }

    /// <summary>
    /// The open batch is the first one in collection order with no end time; null when none is
    /// open.
    /// </summary>
    public ProductionBatchModel? CurrentProductionBatch => ProductionBatches.FirstOrDefault(pb => pb.EndDateTime == null);

    /// <summary>
    /// Supplies with IsNext set are left out; true only if at least one other supply exists.
    /// </summary>
    public bool HasSupplies => ProductionRunSupplies.Where(ps => !ps.IsNext).Any();

    public EggProductionSystem? EggProductionSystem
    {
        get
        {
            // Returns null both for an empty list and when every supply has IsNext set.
            if (ProductionRunSupplies.Count == 0)
            {
                return null;
            }

            return ProductionRunSupplies.Where(ps => !ps.IsNext).FirstOrDefault()?.EggProductionSystem;
        }
    }

    public List<LaneOutputDto> GetLaneOutputs()
    {
        // Fails before building any output when no batch is open, since lot codes and best-before
        // dates come from that batch.
        var currentBatch = CurrentProductionBatch ?? throw new InvalidOperationException("Cannot get lane outputs for a production run without an active production batch.");
        var laneOutputs = new List<LaneOutputDto>();

        foreach (var prp in ProductionRunProducts)
        {
            foreach (var l in prp.Lanes)
            {
                // Lane strings that are not integers are skipped; a product listed on lanes "1"
                // and "3" yields two records.
                if (!int.TryParse(l, out var lane))
                {
                    continue;
                }

                // Eggs per unit times units per pack, e.g. 6 eggs in packaging of quantity 10
                // gives 60; without packaging it stays 6.
                var egg = (decimal)prp.BOM.FreshEggQuantity;
                if (prp.ProductPackaging is not null)
                {
                    egg *= prp.ProductPackaging.Quantity;
                }

                // Packing date is today, and best-before falls back to today when the batch has
                // none; the GTIN is the packaging's when packaging is set.
                laneOutputs.Add(new LaneOutputDto()
                {
                    Lane = lane,
                    PackingCenterCode = PackingCenterLocation.PackingCentreCode,
                    PackingCenterName = PackingCenterLocation.Name,
                    ProductName = prp.Product.Name,
                    Quantity = egg,
                    EggGrade = prp.Product.EggGrade.Name,
                    EggSize = GetEggSize(prp.Product),
                    EggSizeDescription = GetEggSizeDescription(prp.Product),
                    LotCode = currentBatch.BatchCode,
                    TradeLotCode = currentBatch.TradeLotCode,
                    PackingDate = DateTime.Today,
                    BestBeforeDate = currentBatch.BestBeforeDate ?? DateTime.Today,
                    GTIN = prp.ProductPackaging is null ? prp.Product.GTIN : prp.ProductPackaging.GTIN
                });
            }
        }

        // OrderBy is stable, so records sharing a lane keep product order.
        return [.. laneOutputs.OrderBy(x => x.Lane)];
    }

    private string GetEggSize(Product product)
    {
        var eggSizes = product.ProductEggSizeMappings.Select(x => x.EggSize).ToList();

        // Codes are joined with "/", e.g. sizes with codes "A" and "B" give "A/B".
        return string.Join("/", eggSizes.Select(x => x.Code));
    }

    private string GetEggSizeDescription(Product product)
    {
        var eggSizes = product.ProductEggSizeMappings.Select(x => x.EggSize).ToList();

        // With exactly one size its name is used instead of a weight range.
        if (eggSizes.Count == 1)
        {
            return eggSizes.First().Name;
        }

        // The range runs from the smallest minimum to the largest maximum, e.g. sizes 53–63 g and
        // 63–73 g give ">= 53g e < 73g".
        var minSize = eggSizes.Min(x => x.MinWeight);
        // If any size has no upper weight the range is open-ended and only the lower bound is
        // printed.
        var maxSize = eggSizes.Any(x => x.MaxWeight == null) ? null : eggSizes.Max(x => x.MaxWeight);

        if (maxSize == null)
        {
            // F0 prints weights as whole grams with no decimals.
            return $">= {minSize:F0}g";
        }

        return $">= {minSize:F0}g e < {maxSize.Value:F0}g";
    }
}
