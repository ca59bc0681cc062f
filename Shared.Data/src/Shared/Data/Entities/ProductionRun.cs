/*
 * Records a grading run: its date, start and end times, egg grader, packing centre, lay date,
 * production system, origin and destination locations and status. It owns lists of its products,
 * supplies and batches, each of which may be null.
 */
namespace Shared.Data.Entities;

public class ProductionRun : BaseDBEntity
{
    public DateTime Date { get; set; }
    public DateTime StartDateTime { get; set; }
    /// <summary>
    /// Unlike ProductionBatch.EndDateTime this is not nullable, so a run that has not ended still
    /// holds a value, DateTime.MinValue unless set.
    /// </summary>
    public DateTime EndDateTime { get; set; }
    public Guid? EggGraderId { get; set; }
    public EggGrader? EggGrader { get; set; }
    public Guid? PackingCenterLocationId { get; set; }
    public Location? PackingCenterLocation { get; set; }
    public DateTime? LayDate { get; set; }
    public Guid? EggProductionSystemId { get; set; }
    public EggProductionSystem? EggProductionSystem { get; set; }
    public Guid? OriginLocationId { get; set; }
    public Location? OriginLocation { get; set; }
    public Guid? DestinationLocationId { get; set; }
    public Location? DestinationLocation { get; set; }
    public Guid? ProductionRunStatusId { get; set; }
    public ProductionRunStatus? ProductionRunStatus { get; set; }
    public List<ProductionRunProduct>? ProductionRunProducts { get; set; }
    public List<ProductionRunSupply>? ProductionRunSupplies { get; set; }
    public List<ProductionBatch>? ProductionBatches { get; set; }
}
