/*
 * Records one batch within a production run: its series, lot sequence number, batch and trade lot
 * codes, production date, and start and end times, with packing centre, production system,
 * producer code, and lay and best before dates. EndDateTime is nullable, so a batch can exist
 * before it ends.
 */
namespace Shared.Data.Entities;

public class ProductionBatch : BaseDBEntity
{
    public Guid? SeriesId { get; set; }
    public Series? Series { get; set; }
    public Guid? ProductionRunId { get; set; }
    public ProductionRun? ProductionRun { get; set; }
    public DateTime ProductionDate { get; set; }
    public int LotSequenceNumber { get; set; }
    public string BatchCode { get; set; } = string.Empty;
    public string TradeLotCode { get; set; } = string.Empty;
    public DateTime StartDateTime { get; set; }
    public DateTime? EndDateTime { get; set; }
    public Guid? PackingCenterLocationId { get; set; }
    public Location? PackingCenterLocation { get; set; }
    public Guid? EggProductionSystemId { get; set; }
    public EggProductionSystem? EggProductionSystem { get; set; }
    public string? EggProducerCode { get; set; }
    public DateTime? LayDate { get; set; }
    public DateTime? BestBeforeDate { get; set; }
}
