/*
 * One line of a document: the product and packaging, quantities in the line's unit and in base
 * units, plus the SSCC and GTIN.
 */
using Shared.Data.Enums;

namespace Shared.Data.Entities;

public class DocumentLine : BaseDBEntity
{
    public Guid? DocumentId { get; set; }
    public Document? Document { get; set; }
    /// <summary>
    /// Stored as its member name, since the type name doesn't end in Code.
    /// </summary>
    public DocumentLineType DocumentLineType { get; set; }
    public int LineNumber { get; set; }
    /// <summary>
    /// Optional one-way links to the document and line this line came from;
    /// OriginDocumentLineNumber is a separate copy, not read from the linked line.
    /// </summary>
    public Guid? OriginDocumentId { get; set; }
    public Document? OriginDocument { get; set; }
    public int OriginDocumentLineNumber { get; set; }
    public Guid? OriginDocumentLineId { get; set; }
    public DocumentLine? OriginDocumentLine { get; set; }
    public Guid? ProductId { get; set; }
    public Product? Product { get; set; }
    public Guid? ProductPackagingId { get; set; }
    public ProductPackaging? ProductPackaging { get; set; }
    public string ProductReference { get; set; } = string.Empty;
    public string Description { get; set; } = string.Empty;
    public decimal OrderedQuantity { get; set; }
    public decimal OrderedBaseQuantity { get; set; }
    public decimal Quantity { get; set; }
    /// <summary>Quantity * UOMFactor.</summary>
    public decimal BaseQuantity { get; set; }
    /// <summary>
    /// Example: Quantity 2 with UOMFactor 12 gives BaseQuantity 24. Nothing here computes it, so
    /// whoever changes Quantity or UOMFactor must set BaseQuantity as well.
    /// </summary>
    public decimal UOMFactor { get; set; }
    public Guid? UOMId { get; set; }
    public UOM? UOM { get; set; }
    public string UOMName { get; set; } = string.Empty;
    public string UOMAbbreviation { get; set; } = string.Empty;
    public string SSCC { get; set; } = string.Empty;
    public string GTIN { get; set; } = string.Empty;
    public List<DocumentLineAllocation>? DocumentLineAllocations { get; set; }
}
