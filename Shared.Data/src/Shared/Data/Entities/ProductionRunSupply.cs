/*
 * Records one supply to a production run: TelvorixId, producer type, lay date, infeed type,
 * production system, pavillion location, supplier, lot and producer code, with zones as text, a
 * status and the ordering fields SortOrder and IsNext. Both enum codes are nullable, so either may
 * be unset.
 */
using Shared.Data.Enums;

namespace Shared.Data.Entities;

public class ProductionRunSupply : BaseDBEntity
{
    public Guid? ProductionRunId { get; set; }
    public int TelvorixId { get; set; }
    public EggProducerTypeCode? EggProducerTypeCode { get; set; }
    public DateTime? LayDate { get; set; }
    public InfeedTypeCode? InfeedTypeCode { get; set; }
    public Guid? EggProductionSystemId { get; set; }
    public EggProductionSystem? EggProductionSystem { get; set; }
    public Guid? PavillionId { get; set; }
    public Location? Pavillion { get; set; }
    public Guid? SupplierId { get; set; }
    public Supplier? Supplier { get; set; }
    public Guid? LotId { get; set; }
    public Lot? Lot { get; set; }
    public bool IsNext { get; set; }
    public int SortOrder { get; set; }
    public string EggProducerCode { get; set; } = string.Empty;
    public string ZonesStr { get; set; } = string.Empty;
    public Guid? ProductionRunSupplyStatusId { get; set; }
    public ProductionRunSupplyStatus? ProductionRunSupplyStatus { get; set; }
}
