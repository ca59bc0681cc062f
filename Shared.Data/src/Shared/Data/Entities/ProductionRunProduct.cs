/*
 * Records one product made in a production run, with MobaId, its production order document, BOM,
 * packaging, planned and actual quantities, best before date and production state. Lanes and zones
 * are held as text in LanesStr and ZonesStr.
 */
namespace Shared.Data.Entities;

public class ProductionRunProduct : BaseDBEntity
{
    public Guid? ProductionRunId { get; set; }
    public int MobaId { get; set; }
    public DateTime? StartDate { get; set; }
    public Guid? ProductionOrderDocumentId { get; set; }
    public Document? ProductionOrderDocument { get; set; }
    public Guid? ProductId { get; set; }
    public Product? Product { get; set; }
    public Guid? BOMId { get; set; }
    public BOM? BOM { get; set; }
    public Guid? ProductPackagingId { get; set; }
    public ProductPackaging? ProductPackaging { get; set; }
    public decimal PlannedQuantity { get; set; }
    public decimal Quantity { get; set; }
    public DateTime? BestBeforeDate { get; set; }
    public string LanesStr { get; set; } = string.Empty;
    public string ZonesStr { get; set; } = string.Empty;
    public Guid? ProductionStateId { get; set; }
    public ProductionState? ProductionState { get; set; }
}
