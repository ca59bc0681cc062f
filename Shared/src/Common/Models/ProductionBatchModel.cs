/*
 * Exposes a ProductionBatch entity as a model. Its getters read the entity directly, and its
 * setters pass each change to the base SetProperty with a lambda that writes the entity field. The
 * four reference properties are Series, ProductionRun, PackingCenterLocation and
 * EggProductionSystem. Each one also copies the assigned object's Id into its paired foreign-key
 * property, whose setter is private, so ids follow the objects and are never set on their own.
 * Scalar fields such as dates, codes and the lot number have public setters.
 */
using Shared.Data.Entities;

namespace Shared.Common.Models;

public class ProductionBatchModel(ProductionBatch productionBatch) : BaseEntityModel<ProductionBatch, ProductionBatchModel>(productionBatch), IFactory<ProductionBatch, ProductionBatchModel>
{
    /// <summary>
    /// The parameterless form builds a fresh ProductionBatch to wrap, while New is the static
    /// factory required by IFactory for wrapping an existing entity.
    /// </summary>
    public ProductionBatchModel() : this(new ProductionBatch()) { }

    public static ProductionBatchModel New(ProductionBatch e) => new(e);

    /// <summary>
    /// This property is read-only, so the model never changes the entity's key.
    /// </summary>
    public Guid? Id => _entity.Id;
    public Guid? SeriesId { get => _entity.SeriesId; private set => SetProperty(_entity.SeriesId, value, _entity, (u, n) => u.SeriesId = n); }
    /// <summary>
    /// This id is set only by assigning ProductionRun below.
    /// </summary>
    public Guid? ProductionRunId { get => _entity.ProductionRunId; private set => SetProperty(_entity.ProductionRunId, value, _entity, (u, n) => u.ProductionRunId = n); }
    public DateTime ProductionDate { get => _entity.ProductionDate; set => SetProperty(_entity.ProductionDate, value, _entity, (u, n) => u.ProductionDate = n); }
    public Int32 LotSequenceNumber { get => _entity.LotSequenceNumber; set => SetProperty(_entity.LotSequenceNumber, value, _entity, (u, n) => u.LotSequenceNumber = n); }
    public String BatchCode { get => _entity.BatchCode; set => SetProperty(_entity.BatchCode, value, _entity, (u, n) => u.BatchCode = n); }
    public String? TradeLotCode { get => _entity.TradeLotCode; set => SetProperty(_entity.TradeLotCode, value, _entity, (u, n) => u.TradeLotCode = n); }
    public DateTime StartDateTime { get => _entity.StartDateTime; set => SetProperty(_entity.StartDateTime, value, _entity, (u, n) => u.StartDateTime = n); }
    /// <summary>
    /// EndDateTime is nullable while StartDateTime is not, so a batch can hold a start time with no
    /// end time.
    /// </summary>
    public DateTime? EndDateTime { get => _entity.EndDateTime; set => SetProperty(_entity.EndDateTime, value, _entity, (u, n) => u.EndDateTime = n); }
    public Guid? PackingCenterLocationId { get => _entity.PackingCenterLocationId; private set => SetProperty(_entity.PackingCenterLocationId, value, _entity, (u, n) => u.PackingCenterLocationId = n); }
    public Guid? EggProductionSystemId { get => _entity.EggProductionSystemId; private set => SetProperty(_entity.EggProductionSystemId, value, _entity, (u, n) => u.EggProductionSystemId = n); }
    public String? EggProducerCode { get => _entity.EggProducerCode; set => SetProperty(_entity.EggProducerCode, value, _entity, (u, n) => u.EggProducerCode = n); }
    public DateTime? LayDate { get => _entity.LayDate; set => SetProperty(_entity.LayDate, value, _entity, (u, n) => u.LayDate = n); }
    public DateTime? BestBeforeDate { get => _entity.BestBeforeDate; set => SetProperty(_entity.BestBeforeDate, value, _entity, (u, n) => u.BestBeforeDate = n); }
    /// <summary>
    /// The object goes through SetProperty before SeriesId is updated. Assigning null sets SeriesId
    /// to null, because value?.Id is null.
    /// </summary>
    public Series Series { get => _entity.Series; set { SetProperty(_entity.Series, value, _entity, (u, n) => u.Series = n); SeriesId = value?.Id; } }
    public ProductionRun ProductionRun { get => _entity.ProductionRun; set { SetProperty(_entity.ProductionRun, value, _entity, (u, n) => u.ProductionRun = n); ProductionRunId = value?.Id; } }
    public Location PackingCenterLocation { get => _entity.PackingCenterLocation; set { SetProperty(_entity.PackingCenterLocation, value, _entity, (u, n) => u.PackingCenterLocation = n); PackingCenterLocationId = value?.Id; } }
    public EggProductionSystem EggProductionSystem { get => _entity.EggProductionSystem; set { SetProperty(_entity.EggProductionSystem, value, _entity, (u, n) => u.EggProductionSystem = n); EggProductionSystemId = value?.Id; } }
}
