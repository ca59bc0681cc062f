/*
 * A business document of some DocumentType and Series, numbered within it. It carries origin and
 * destination locations, a customer or supplier, transport details, production fields and lines.
 * Beside most foreign keys it keeps text copies, such as DocumentTypeCode, CustomerName and the
 * location address fields. These are plain columns, and nothing in AppDbContext fills or refreshes
 * them from the referenced rows.
 */
namespace Shared.Data.Entities;

public class Document : BaseDBEntity
{
    public Guid? DocumentTypeId { get; set; }
    public DocumentType? DocumentType { get; set; }
    /// <summary>
    /// A copy held in this row, so it can differ from DocumentType.Code if either one is changed
    /// alone.
    /// </summary>
    public string DocumentTypeCode { get; set; } = string.Empty;
    public string DocumentTypeDescription { get; set; } = string.Empty;
    public Guid? SeriesId { get; set; }
    public Series? Series { get; set; }
    public string SeriesCode { get; set; } = string.Empty;
    public int Number { get; set; }
    public Guid? DocumentStatusId { get; set; }
    public DocumentStatus? DocumentStatus { get; set; }
    public string? Barcode { get; set; }
    public DateTime Date { get; set; }
    public DateTime? PlannedProductionDate { get; set; }
    /// <summary>
    /// One-way link with no back-reference, so finding the documents that point at this one needs a
    /// query on RelatedDocumentId.
    /// </summary>
    public Guid? RelatedDocumentId { get; set; }
    public Document? RelatedDocument { get; set; }

    public Guid? OriginLocationId { get; set; }
    public Location? OriginLocation { get; set; }
    public string OriginLocationName { get; set; } = string.Empty;
    public string OriginLocationAddress { get; set; } = string.Empty;
    public string OriginLocationCity { get; set; } = string.Empty;
    public string OriginLocationPostalCode { get; set; } = string.Empty;
    public string OriginLocationCountryName { get; set; } = string.Empty;

    public Guid? CustomerId { get; set; }
    public Customer? Customer { get; set; }
    public string CustomerName { get; set; } = string.Empty;
    public Guid? DeliveryCustomerAddressId { get; set; }
    public CustomerAddress? DeliveryCustomerAddress { get; set; }

    public Guid? SupplierId { get; set; }
    public Supplier? Supplier { get; set; }
    public string? SupplierName { get; set; }
    public string? SupplierDocumentReference { get; set; }

    public Guid? DestinationLocationId { get; set; }
    public Location? DestinationLocation { get; set; }
    public string DestinationLocationName { get; set; } = string.Empty;
    public string DestinationLocationAddress { get; set; } = string.Empty;
    public string DestinationLocationCity { get; set; } = string.Empty;
    public string DestinationLocationPostalCode { get; set; } = string.Empty;
    public string DestinationLocationCountryName { get; set; } = string.Empty;

    public Guid? ProductId { get; set; }
    public Product? Product { get; set; }
    public Guid? BOMId { get; set; }
    public BOM? BOM { get; set; }
    public Guid? ProductPackagingId { get; set; }
    public ProductPackaging? ProductPackaging { get; set; }
    public Guid? EggGraderId { get; set; }
    public EggGrader? EggGrader { get; set; }

    public Guid? CarrierId { get; set; }
    public Carrier? Carrier { get; set; }
    public string? CarrierName { get; set; }
    public string? CarrierGln { get; set; }
    /// <summary>
    /// LicensePlate and VehicleLicensePlate are separate columns, and neither is derived from the
    /// other here.
    /// </summary>
    public string LicensePlate { get; set; } = string.Empty;
    public Guid? DriverId { get; set; }
    public Driver? Driver { get; set; }
    public string DriverName { get; set; } = string.Empty;
    public Guid? VehicleId { get; set; }
    public Vehicle? Vehicle { get; set; }
    public string VehicleModel { get; set; } = string.Empty;
    public string VehicleLicensePlate { get; set; } = string.Empty;

    public DateTime? LayDate { get; set; }
    public DateTime? ProductionDate { get; set; }
    public DateTime? DispatchDate { get; set; }
    public DateTime? EstimatedArrivalDate { get; set; }
    public DateTime? ShipmentDate { get; set; }
    public DateTime? PromisedDeliveryDate { get; set; }

    /// <summary>
    /// Stored as decimal(18,6), like every decimal property.
    /// </summary>
    public decimal QuantityPlanned { get; set; }
    public decimal QuantityProduced { get; set; }

    /// <summary>
    /// Employee audit fields, separate from the base CreatedByUserId and UpdatedByUserId; the save
    /// stamping sets none of them.
    /// </summary>
    public Guid? CreatedByEmployeeId { get; set; }
    public string? CreatedByEmployeeName { get; set; }
    public Guid? UpdatedByEmployeeId { get; set; }
    public string? UpdatedByEmployeeName { get; set; }

    public Lot? ProductionLot { get; set; }

    /// <summary>
    /// DocumentLine.DocumentId is not a cascade key, so deleting a document row that has lines
    /// fails in the database unless the lines are tracked, in which case EF nulls their DocumentId.
    /// </summary>
    public List<DocumentLine>? DocumentLines { get; set; }
    public List<PackagingMaterialAllocation>? PackagingMaterialAllocations { get; set; }
    public List<DocumentProductionBatch>? DocumentProductionBatches { get; set; }
}
