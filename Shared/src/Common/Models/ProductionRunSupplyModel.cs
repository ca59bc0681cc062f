/*
 * Wraps a ProductionRunSupply entity as a bindable model whose properties read from and write to
 * that entity through SetProperty. The Zones collection mirrors the entity's comma-separated
 * ZonesStr: it is filled once from the string at construction, and every later edit to the
 * collection rewrites the string. Setting a navigation property such as Supplier or Pavillion also
 * sets its matching Id. EggProducer is not stored: it is assembled from and split back into the
 * type code, production system, pavillion, supplier and code fields.
 */
using Data.Entities.Models;
using DynamicData;
using Shared.Data.Entities;
using Shared.Data.Enums;
using System.Collections.ObjectModel;

namespace Shared.Common.Models;

public class ProductionRunSupplyModel : BaseEntityModel<ProductionRunSupply, ProductionRunSupplyModel>, IFactory<ProductionRunSupply, ProductionRunSupplyModel>
{
    /// <summary>
    /// Builds the model over a fresh, empty entity.
    /// </summary>
    public ProductionRunSupplyModel() : this(new()) { }
    public ObservableCollection<string> Zones { get; } = [];
    public ProductionRunSupplyModel(ProductionRunSupply productionRunSupply) : base(productionRunSupply)
    {
        // Splits ZonesStr, drops empty entries and duplicates, then sorts. For example, "B,A,,B"
        // gives ["A", "B"].
        var sortedZones = productionRunSupply.ZonesStr.Split(',', StringSplitOptions.RemoveEmptyEntries)
            .Distinct()
            .OrderBy(zone => zone)
            .ToList();

        // The collection is filled before the handler is attached on the next step, so this
        // initial load does not write back to ZonesStr.
        Zones.Clear();
        foreach (var zone in sortedZones)
            Zones.Add(zone);

        Zones.CollectionChanged += Zones_CollectionChanged;
    }

    public static ProductionRunSupplyModel New(ProductionRunSupply e)
        => new(e);

    /// <summary>
    /// Rebuilds ZonesStr from the whole collection on any change, including add, remove and clear.
    /// The collection itself is left as edited; only the string is deduplicated and sorted, so
    /// ["C", "A", "C"] gives "A,C".
    /// </summary>
    private void Zones_CollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        var sortedZones = Zones
          .Distinct()
          .OrderBy(zone => zone)
          .ToList();
        ZonesStr = string.Join(',', sortedZones);
    }

    public Guid? Id { get => _entity.Id; }
    public Guid? ProductionRunId { get => _entity.ProductionRunId; private set => SetProperty(_entity.ProductionRunId, value, _entity, (u, n) => u.ProductionRunId = n); }
    public int TelvorixId { get => _entity.TelvorixId; set => SetProperty(_entity.TelvorixId, value, _entity, (u, n) => u.TelvorixId = n); }
    public EggProducerTypeCode? EggProducerTypeCode { get => _entity.EggProducerTypeCode; set => SetProperty(_entity.EggProducerTypeCode, value, _entity, (u, n) => u.EggProducerTypeCode = n); }
    public DateTime? LayDate { get => _entity.LayDate; set => SetProperty(_entity.LayDate, value, _entity, (u, n) => u.LayDate = n); }
    public InfeedTypeCode? InfeedTypeCode { get => _entity.InfeedTypeCode; set => SetProperty(_entity.InfeedTypeCode, value, _entity, (u, n) => u.InfeedTypeCode = n); }
    /// <summary>
    /// Derived from InfeedTypeCode and has no storage of its own. The setter stores only the code,
    /// so assigning null clears InfeedTypeCode.
    /// </summary>
    public InfeedType? InfeedType { get => InfeedTypeCode.HasValue ? InfeedType.FromCode(InfeedTypeCode.Value) : null; set => SetProperty(_entity.InfeedTypeCode, value?.Code, _entity, (u, n) => u.InfeedTypeCode = n); }
    public Guid? EggProductionSystemId { get => _entity.EggProductionSystemId; private set => SetProperty(_entity.EggProductionSystemId, value, _entity, (u, n) => u.EggProductionSystemId = n); }
    public Guid? PavillionId { get => _entity.PavillionId; private set => SetProperty(_entity.PavillionId, value, _entity, (u, n) => u.PavillionId = n); }
    public Guid? SupplierId { get => _entity.SupplierId; private set => SetProperty(_entity.SupplierId, value, _entity, (u, n) => u.SupplierId = n); }
    public Guid? LotId { get => _entity.LotId; private set => SetProperty(_entity.LotId, value, _entity, (u, n) => u.LotId = n); }
    public bool IsNext { get => _entity.IsNext; set => SetProperty(_entity.IsNext, value, _entity, (u, n) => u.IsNext = n); }
    public int SortOrder { get => _entity.SortOrder; set => SetProperty(_entity.SortOrder, value, _entity, (u, n) => u.SortOrder = n); }
    public string EggProducerCode { get => _entity.EggProducerCode; set => SetProperty(_entity.EggProducerCode, value, _entity, (u, n) => u.EggProducerCode = n); }
    /// <summary>
    /// Private setter; outside code changes this value only by editing Zones.
    /// </summary>
    public string ZonesStr { get => _entity.ZonesStr; private set => SetProperty(_entity.ZonesStr, value, _entity, (u, n) => u.ZonesStr = n); }
    public Guid? ProductionRunSupplyStatusId { get => _entity.ProductionRunSupplyStatusId; private set => SetProperty(_entity.ProductionRunSupplyStatusId, value, _entity, (u, n) => u.ProductionRunSupplyStatusId = n); }

    /// <summary>
    /// Each navigation setter also copies the object's Id into the matching foreign key, so
    /// assigning null clears both.
    /// </summary>
    public EggProductionSystem? EggProductionSystem { get => _entity.EggProductionSystem; set { SetProperty(_entity.EggProductionSystem, value, _entity, (u, n) => u.EggProductionSystem = n); EggProductionSystemId = value?.Id; } }
    public Location? Pavillion { get => _entity.Pavillion; set { SetProperty(_entity.Pavillion, value, _entity, (u, n) => u.Pavillion = n); PavillionId = value?.Id; } }
    public Supplier? Supplier { get => _entity.Supplier; set { SetProperty(_entity.Supplier, value, _entity, (u, n) => u.Supplier = n); SupplierId = value?.Id; } }
    public ProductionRunSupplyStatus? ProductionRunSupplyStatus { get => _entity.ProductionRunSupplyStatus; set { SetProperty(_entity.ProductionRunSupplyStatus, value, _entity, (u, n) => u.ProductionRunSupplyStatus = n); ProductionRunSupplyStatusId = value?.Id; } }
    public EggProducer? EggProducer
    {
        // Returns null unless the type code and production system are set, and the object required
        // by the type is also set: Pavillion for Internal, Supplier for External. Otherwise it
        // builds a new instance on every read, copying both Pavillion and Supplier whatever the
        // type.
        get =>
            this.EggProducerTypeCode is null || this.EggProductionSystem is null
            || (this.EggProducerTypeCode == Shared.Data.Enums.EggProducerTypeCode.Internal && this.Pavillion is null)
            || (this.EggProducerTypeCode == Shared.Data.Enums.EggProducerTypeCode.External && this.Supplier is null)
            ? null
            : new EggProducer
            {
                EggProducerTypeCode = this.EggProducerTypeCode.Value,
                EggProductionSystem = this.EggProductionSystem,
                Location = this.Pavillion,
                Supplier = this.Supplier,
                Code = this.EggProducerCode
            };
        set
        {
            // Spreads the value across the underlying properties. Assigning null clears each of
            // them and sets EggProducerCode to an empty string.
            EggProducerTypeCode = value?.EggProducerTypeCode;
            EggProductionSystem = value?.EggProductionSystem;
            Pavillion = value?.Location;
            Supplier = value?.Supplier;
            EggProducerCode = value?.Code ?? string.Empty;
            // EggProducer has no backing field of its own, so its change notification is raised
            // explicitly here after the parts are updated.
            OnPropertyChanged();
        }
    }
}
