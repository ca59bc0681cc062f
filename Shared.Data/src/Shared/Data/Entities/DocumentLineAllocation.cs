/*
 * Records how much of a document line is assigned, with optional links to a batch, product,
 * packaging, lot, origin and destination handling units and origin and destination locations. Each
 * link is a nullable Guid id beside the reference it names. Quantity sits with BaseQuantity,
 * UOMFactor and the unit's name and abbreviation, which are plain strings on this row apart from
 * UOMId.
 */
namespace Shared.Data.Entities;

public class DocumentLineAllocation : BaseDBEntity
{
    public Guid? DocumentId { get; set; }
    public Document? Document { get; set; }
    public Guid? DocumentLineId { get; set; }
    public DocumentLine? DocumentLine { get; set; }
    public Guid? ProductionBatchId { get; set; }
    public ProductionBatch? ProductionBatch { get; set; }
    public Guid? ProductId { get; set; }
    public Product? Product { get; set; }
    public Guid? ProductPackagingId { get; set; }
    public ProductPackaging? ProductPackaging { get; set; }
    public decimal Quantity { get; set; }
    /// <summary>
    /// A stored value of its own; nothing in this class keeps it in step with Quantity and
    /// UOMFactor, so code that changes either must set it as well.
    /// </summary>
    public decimal BaseQuantity { get; set; }
    public decimal UOMFactor { get; set; }
    public string UOMName { get; set; } = string.Empty;
    public string UOMAbbreviation { get; set; } = string.Empty;
    public Guid? LotId { get; set; }
    public Lot? Lot { get; set; }
    public Guid? OriginHandlingUnitId { get; set; }
    public HandlingUnit? OriginHandlingUnit { get; set; }
    public Guid? DestinationHandlingUnitId { get; set; }
    public HandlingUnit? DestinationHandlingUnit { get; set; }
    public Guid? UOMId { get; set; }
    public UOM? UOM { get; set; }
    public Guid? OriginLocationId { get; set; }
    public Location? OriginLocation { get; set; }
    public Guid? DestinationLocationId { get; set; }
    public Location? DestinationLocation { get; set; }
}
