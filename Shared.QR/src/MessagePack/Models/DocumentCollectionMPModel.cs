/*
 * Packs documents and their lines into a compact MessagePack form in which each distinct value is
 * stored once. Every Guid, int, string, date, date-time and double lives in its own pool, a
 * dictionary from a short key to the value. Document and line models hold only those short keys.
 * AddDocument interns each field through the GetXKey helpers, which reuse the key of an equal
 * value or append the value under the next key. GetDocuments goes the other way and looks every
 * key up again through the GetXValue helpers. Both directions must agree on which pool each field
 * uses.
 */
using MessagePack;
using Shared.Data.Entities;

namespace Shared.QR.MessagePack.Models;

[MessagePackObject]
public class DocumentCollectionMPModel
{
    /// <summary>
    /// Keys start at 1 and follow the order in which values are first added. Equal values share one
    /// key, so the same Guid used as a document Id and as a line's DocumentId ends up under a
    /// single key.
    /// </summary>
    [Key(0)]
    public Dictionary<short, Guid> Guids { get; set; } = new Dictionary<short, Guid>(); //I can't reuse a KeyValue model because Keys must be unique

    [Key(1)]
    public Dictionary<short, int> Ints { get; set; } = new Dictionary<short, int>();

    [Key(2)]
    public Dictionary<short, string> Strings { get; set; } = new Dictionary<short, string>();

    /// <summary>
    /// Only date-only values are kept here. Document.Date is reduced to its day before it is
    /// pooled, while DispatchDate keeps its time in DateTimes.
    /// </summary>
    [Key(3)]
    public Dictionary<short, DateOnly> Dates { get; set; } = new Dictionary<short, DateOnly>();

    [Key(4)]
    public Dictionary<short, DateTime> DateTimes { get; set; } = new Dictionary<short, DateTime>(); //I DON'T WANT TO USE "string", BECAUSE I CAN GET "DateOnly" and "DateTime" TIMES FOR THAT VALUE

    [Key(5)]
    public Dictionary<short, double> Doubles { get; set; } = new Dictionary<short, double>();

    /// <summary>
    /// With integer keys MessagePack writes the object as an array indexed by key, so indices 6 to
    /// 9 are written as nil. Key numbers must stay as they are, or data encoded earlier will no
    /// longer decode.
    /// </summary>
    [Key(10)]
    public Dictionary<short, DocumentMPModel> Documents { get; set; } = new Dictionary<short, DocumentMPModel>();

    /// <summary>
    /// Lines from every document share one flat dictionary. A line is tied to its document only
    /// through its DocumentId pool key.
    /// </summary>
    [Key(11)]
    public Dictionary<short, DocumentLineMPModel> DocumentLines { get; set; } = new Dictionary<short, DocumentLineMPModel>();

    /// <summary>
    /// Builds one Document per stored document model, in the dictionary's enumeration order, and
    /// resolves every key back to its value. The lines of each document are rebuilt inside the same
    /// object initializer.
    /// </summary>
    public List<Document> GetDocuments()
    {
        var result = new List<Document>();

        foreach (var documentModelKey in Documents)
        {
            var documentModel = documentModelKey.Value;
            var document = new Document
            {
                Id = GetGuidValue(documentModel.Id),
                DocumentTypeId = GetGuidValue(documentModel.DocumentTypeId),
                DocumentTypeCode = GetStringValue(documentModel.DocumentTypeCode),
                DocumentTypeDescription = GetStringValue(documentModel.DocumentTypeDescription),
                SeriesId = GetGuidValue(documentModel.SeriesId),
                SeriesCode = GetStringValue(documentModel.SeriesCode),
                Number = Ints[documentModel.Number],
                Barcode = GetStringValue(documentModel.Barcode),
                Date = GetDateValue(documentModel.Date),
                RelatedDocumentId = GetNullableGuidValue(documentModel.RelatedDocumentId),
                OriginLocationId = GetNullableGuidValue(documentModel.OriginLocationId),
                OriginLocationName = GetNullableStringValue(documentModel.OriginLocationName),
                OriginLocationAddress = GetNullableStringValue(documentModel.OriginLocationAddress),
                OriginLocationCity = GetNullableStringValue(documentModel.OriginLocationCity),
                OriginLocationPostalCode = GetNullableStringValue(documentModel.OriginLocationPostalCode),
                OriginLocationCountryName = GetNullableStringValue(documentModel.OriginLocationCountryName),
                SupplierId = GetNullableGuidValue(documentModel.SupplierId),
                SupplierName = GetNullableStringValue(documentModel.SupplierName),
                DestinationLocationId = GetGuidValue(documentModel.DestinationLocationId),
                DestinationLocationName = GetStringValue(documentModel.DestinationLocationName),
                DestinationLocationAddress = GetStringValue(documentModel.DestinationLocationAddress),
                DestinationLocationCity = GetStringValue(documentModel.DestinationLocationCity),
                DestinationLocationPostalCode = GetStringValue(documentModel.DestinationLocationPostalCode),
                DestinationLocationCountryName = GetStringValue(documentModel.DestinationLocationCountryName),
                DriverId = GetNullableGuidValue(documentModel.DriverId),
                DriverName = GetNullableStringValue(documentModel.DriverName),
                VehicleId = GetNullableGuidValue(documentModel.VehicleId),
                VehicleModel = GetNullableStringValue(documentModel.VehicleModel),
                VehicleLicensePlate = GetNullableStringValue(documentModel.VehicleLicensePlate),
                DispatchDate = GetNullableDateTimeValue(documentModel.DispatchDate),
                DocumentLines = DocumentLines.Where(p => p.Value.DocumentId == documentModel.Id).Select(documentLineModelKey =>
                {
                    var documentLineModel = documentLineModelKey.Value;
                    var documentLine = new DocumentLine
                    {
                        Id = GetGuidValue(documentLineModel.Id),
                        DocumentId = GetGuidValue(documentLineModel.DocumentId),
                        LineNumber = GetIntValue(documentLineModel.LineNumber),
                        OriginDocumentLineId = GetNullableGuidValue(documentLineModel.OriginDocumentLineId),
                        ProductId = GetGuidValue(documentLineModel.ProductId),
                        Description = GetStringValue(documentLineModel.Description),
                        ProductReference = GetStringValue(documentLineModel.ProductReference),
                        UOMId = GetGuidValue(documentLineModel.UOMId),
                        UOMName = GetStringValue(documentLineModel.UOMName),
                        UOMAbbreviation = GetStringValue(documentLineModel.UOMAbbreviation),
                    };

                    return documentLine;

                }).ToList(),
            };

            result.Add(document);
        }

        return result;
    }

    /// <summary>
    /// Interns every field of the document and then each of its lines, and adds their models under
    /// the next free position. The document model is stored before any of its lines.
    /// </summary>
    public bool AddDocument(Document document)
    {
        // A document whose Id already belongs to a stored document is skipped and still reported
        // as added. A Guid stored only for another field, such as a line or product Id, does not
        // count.
        if (Documents.Values.Any(p => GetGuidValue(p.Id) == document.Id!.Value))
            return true; //DOCUMENT ALREADY EXISTS...

        var documentModel = new DocumentMPModel
        {
            Id = GetGuidKey(document.Id!.Value)!.Value,
            DocumentTypeId = GetGuidKey(document.DocumentTypeId!.Value)!.Value,
            DocumentTypeCode = GetStringKey(document.DocumentTypeCode)!.Value,
            DocumentTypeDescription = GetStringKey(document.DocumentTypeDescription)!.Value,
            SeriesId = GetGuidKey(document.SeriesId!.Value)!.Value,
            SeriesCode = GetStringKey(document.SeriesCode)!.Value,
            Number = GetIntKey(document.Number),
            Barcode = GetStringKey(document.Barcode)!.Value,
            Date = GetDateKey(DateOnly.FromDateTime(document.Date)),
            RelatedDocumentId = GetGuidKey(document.RelatedDocumentId),
            OriginLocationId = GetGuidKey(document.OriginLocationId),
            OriginLocationName = GetStringKey(document.OriginLocationName),
            OriginLocationAddress = GetStringKey(document.OriginLocationAddress),
            OriginLocationCity = GetStringKey(document.OriginLocationCity),
            OriginLocationPostalCode = GetStringKey(document.OriginLocationPostalCode),
            OriginLocationCountryName = GetStringKey(document.OriginLocationCountryName),
            SupplierId = GetGuidKey(document.SupplierId),
            SupplierName = GetStringKey(document.SupplierName),
            DestinationLocationId = GetGuidKey(document.DestinationLocationId)!.Value,
            DestinationLocationName = GetStringKey(document.DestinationLocationName)!.Value,
            DestinationLocationAddress = GetStringKey(document.DestinationLocationAddress)!.Value,
            DestinationLocationCity = GetStringKey(document.DestinationLocationCity)!.Value,
            DestinationLocationPostalCode = GetStringKey(document.DestinationLocationPostalCode)!.Value,
            DestinationLocationCountryName = GetStringKey(document.DestinationLocationCountryName)!.Value,
            DriverId = GetGuidKey(document.DriverId),
            DriverName = GetStringKey(document.DriverName),
            VehicleId = GetGuidKey(document.VehicleId),
            VehicleModel = GetStringKey(document.VehicleModel),
            VehicleLicensePlate = GetStringKey(document.VehicleLicensePlate),
            DispatchDate = GetDateTimeKey(document.DispatchDate),
        };

        // Positions count up from 1 and use Count + 1, so the first document goes in at 1 and the
        // second at 2. This holds only while entries are never removed.
        Documents[(short)(Documents.Count + 1)] = documentModel;

        // A null DocumentLines throws NullReferenceException here. By then the document model and
        // its pooled values have already been stored.
        foreach (var documentLine in document.DocumentLines!)
        {
            var documentLineModel = new DocumentLineMPModel
            {
                Id = GetGuidKey(documentLine.Id!.Value)!.Value,
                DocumentId = GetGuidKey(documentLine.DocumentId!.Value)!.Value,
                LineNumber = GetIntKey(documentLine.LineNumber),
                OriginDocumentLineId = GetGuidKey(documentLine.OriginDocumentLineId),
                ProductId = GetGuidKey(documentLine.ProductId!.Value)!.Value,
                Description = GetStringKey(documentLine.Description)!.Value,
                ProductReference = GetStringKey(documentLine.ProductReference)!.Value,
                UOMId = GetGuidKey(documentLine.UOMId!.Value)!.Value,
                UOMName = GetStringKey(documentLine.UOMName)!.Value,
                UOMAbbreviation = GetStringKey(documentLine.UOMAbbreviation)!.Value,
            };

            DocumentLines[(short)(DocumentLines.Count + 1)] = documentLineModel;
        }

        // Every path returns true. Bad input shows up as an exception rather than as false.
        return true;
    }

    /// <summary>
    /// The nullable getters give null when the key is null or missing from the pool. The
    /// non-nullable getters index the dictionary directly and throw KeyNotFoundException when the
    /// key is missing.
    /// </summary>
    private Guid? GetNullableGuidValue(short? key)
    {
        return key == null ? null : Guids.TryGetValue(key.Value, out var value) ? value : null;
    }

    private Guid GetGuidValue(short key) => Guids[key];

    private int GetIntValue(short key) => Ints[key];

    private double GetDoubleValue(short key) => Doubles[key];

    private int? GetNullableIntValue(short? key)
    {
        return key == null ? null : Ints.TryGetValue(key.Value, out var value) ? value : null;
    }

    private string GetStringValue(short key) => Strings[key];

    /// <summary>
    /// Unlike the other nullable getters, this one returns string.Empty rather than null when the
    /// key is absent.
    /// </summary>
    private string GetNullableStringValue(short? key)
    {
        return key == null ? string.Empty : Strings.TryGetValue(key.Value, out var value) ? value : string.Empty;
    }

    /// <summary>
    /// The date is returned at TimeOnly.MinValue, which is 00:00, with an unspecified DateTimeKind.
    /// </summary>
    private DateTime GetDateValue(short key) => Dates[key].ToDateTime(TimeOnly.MinValue);

    private DateTime? GetNullableDateValue(short? key)
    {
        return key == null ? null : Dates.TryGetValue(key.Value, out var value) ? value.ToDateTime(TimeOnly.MinValue) : null;
    }

    private DateTime GetDateTimeValue(short key) => DateTimes[key];

    private DateTime? GetNullableDateTimeValue(short? key)
    {
        return key == null ? null : DateTimes.TryGetValue(key.Value, out var value) ? value : null;
    }

    /// <summary>
    /// Interns a Guid. A new Guid goes in under Count + 1, and a known one returns the key it
    /// already has. With an empty pool, G1 gets 1, G2 gets 2, and G1 again returns 1. Both
    /// ContainsValue and FirstOrDefault scan the whole pool, so each call is linear in its size.
    /// </summary>
    private short? GetGuidKey(Guid? value)
    {
        if (value == null)
            return null;

        if (!Guids.ContainsValue(value.Value)) //IF NOT EXISTS, ADD
        {
            // The cast to short caps each pool at 32767 distinct keys.
            var newkey = (short)(Guids.Count + 1);
            Guids[newkey] = value.Value;
            return newkey;
        }
        else
            return Guids.FirstOrDefault(p => p.Value == value.Value).Key; //IF EXISTS, RETURN THE EXISTING KEY
    }

    private short GetIntKey(int value)
    {
        if (!Ints.ContainsValue(value)) //IF NOT EXISTS, ADD
        {
            var newkey = (short)(Ints.Count + 1);
            Ints[newkey] = value;
            return newkey;
        }
        else
            return Ints.FirstOrDefault(p => p.Value == value).Key; //IF EXISTS, RETURN THE EXISTING KEY
    }

    private short GetDoubleKey(double value)
    {
        if (!Doubles.ContainsValue(value)) //IF NOT EXISTS, ADD
        {
            var newkey = (short)(Doubles.Count + 1);
            Doubles[newkey] = value;
            return newkey;
        }
        else
            return Doubles.FirstOrDefault(p => p.Value == value).Key; //IF EXISTS, RETURN THE EXISTING KEY
    }

    /// <summary>
    /// The null check is skipped here, so a null string is pooled like any other value and receives
    /// a key. Optional string fields therefore always get a key.
    /// </summary>
    private short? GetStringKey(string? value)
    {
        if (!Strings.ContainsValue(value!)) //IF NOT EXISTS, ADD
        {
            var newkey = (short)(Strings.Count + 1);
            Strings[newkey] = value!;
            return newkey;
        }
        else
            return Strings.FirstOrDefault(p => p.Value == value).Key; //IF EXISTS, RETURN THE EXISTING KEY
    }

    private short GetDateKey(DateOnly value)
    {
        if (!Dates.ContainsValue(value)) //IF NOT EXISTS, ADD
        {
            var newkey = (short)(Dates.Count + 1);
            Dates[newkey] = value;
            return newkey;
        }
        else
            return Dates.FirstOrDefault(p => p.Value == value).Key; //IF EXISTS, RETURN THE EXISTING KEY
    }

    /// <summary>
    /// DateTime equality compares ticks only. Two values with the same ticks but a different Kind
    /// share one key and come back with the Kind of the one stored first.
    /// </summary>
    private short? GetDateTimeKey(DateTime? value)
    {
        if (value == null)
            return null;

        if (!DateTimes.ContainsValue(value.Value)) //IF NOT EXISTS, ADD
        {
            var newkey = (short)(DateTimes.Count + 1);
            DateTimes[newkey] = value.Value;
            return newkey;
        }
        else
            return DateTimes.FirstOrDefault(p => p.Value == value.Value).Key; //IF EXISTS, RETURN THE EXISTING KEY
    }
}
