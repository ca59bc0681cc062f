/*
 * Serialized header of one document. Every field is a short key into one of the collection model's
 * pools rather than the value itself. Identifiers point into Guids, text fields into Strings,
 * Number into Ints, Date into Dates and DispatchDate into DateTimes. Non-nullable keys belong to
 * required fields, and nullable keys may be null for optional ones.
 */
using MessagePack;

namespace Shared.QR.MessagePack.Models;

[MessagePackObject]
public class DocumentMPModel
{
    /// <summary>
    /// A default of 1 refers to the first entry of the relevant pool until AddDocument assigns the
    /// interned key.
    /// </summary>
    [Key(0)]
    public short Id { get; set; } = 1;

    [Key(1)]
    public short DocumentTypeId { get; set; } = 1;

    [Key(2)]
    public short DocumentTypeCode { get; set; } = 1;

    [Key(3)]
    public short DocumentTypeDescription { get; set; } = 1;

    [Key(4)]
    public short SeriesId { get; set; } = 1;

    [Key(5)]
    public short SeriesCode { get; set; } = 1;

    [Key(6)]
    public short Number { get; set; } = 1;

    [Key(7)]
    public short Barcode { get; set; } = 1;

    [Key(8)]
    public short Date { get; set; } = 1;

    /// <summary>
    /// The optional fields stay null when the source value is null. GetDocuments then yields null
    /// for Guids and dates, and string.Empty for text.
    /// </summary>
    [Key(9)]
    public short? RelatedDocumentId { get; set; }

    [Key(10)]
    public short? OriginLocationId { get; set; }

    [Key(11)]
    public short? OriginLocationName { get; set; }

    [Key(12)]
    public short? OriginLocationAddress { get; set; }

    [Key(13)]
    public short? OriginLocationCity { get; set; }

    [Key(14)]
    public short? OriginLocationPostalCode { get; set; }

    [Key(15)]
    public short? OriginLocationCountryName { get; set; }

    [Key(16)]
    public short? SupplierId { get; set; }

    [Key(17)]
    public short? SupplierName { get; set; }

    [Key(18)]
    public short DestinationLocationId { get; set; } = 1;

    [Key(19)]
    public short DestinationLocationName { get; set; } = 1;

    [Key(20)]
    public short DestinationLocationAddress { get; set; } = 1;

    [Key(21)]
    public short DestinationLocationCity { get; set; } = 1;

    [Key(22)]
    public short DestinationLocationPostalCode { get; set; } = 1;

    [Key(23)]
    public short DestinationLocationCountryName { get; set; } = 1;

    [Key(24)]
    public short? DriverId { get; set; }

    [Key(25)]
    public short? DriverName { get; set; }

    [Key(26)]
    public short? VehicleId { get; set; }

    [Key(27)]
    public short? VehicleModel { get; set; }

    [Key(28)]
    public short? VehicleLicensePlate { get; set; }

    [Key(29)]
    public short? DispatchDate { get; set; }
}
