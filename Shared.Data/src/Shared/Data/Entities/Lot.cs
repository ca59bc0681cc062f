/*
 * Identifies a lot by code, with its type, product, series and sequence number, its production,
 * lay and best before dates, producer code, production system, packing centre, supplier lot code
 * and an optional trade lot.
 */
namespace Shared.Data.Entities;

public class Lot : BaseDBEntity
{
    public string Code { get; set; } = string.Empty;
    public Guid? LotTypeId { get; set; }
    public LotType? LotType { get; set; }
    public Guid? ProductId { get; set; }
    public Product? Product { get; set; }
    public Guid? SeriesId { get; set; }
    public Series? Series { get; set; }
    public int SequenceNumber { get; set; }
    public DateTime? ProductionDate { get; set; }
    public DateTime? LayDate { get; set; }
    public DateTime? BestBeforeDate { get; set; }
    public string? EggProducerCode { get; set; }
    public Guid? EggProductionSystemId { get; set; }
    public EggProductionSystem? EggProductionSystem { get; set; }
    public Guid? PackingCenterLocationId { get; set; }
    public Location? PackingCenterLocation { get; set; }
    public string SupplierLotCode { get; set; } = string.Empty;
    public Guid? TradeLotId { get; set; }
    public TradeLot? TradeLot { get; set; }

    /// <summary>
    /// Shows the lot as its code alone, so a lot whose code is unset prints as an empty string.
    /// </summary>
    public override string ToString() => Code;
}
