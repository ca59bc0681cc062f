/*
 * Packs documents and their lines into a compact, deduplicated structure for JSON in a QR payload.
 * AddDocument flattens a Document entity into a DocumentQRModel plus one DocumentLineQRModel per
 * line. It replaces each referenced document type, series, date, driver, vehicle, product and unit
 * with a small integer id that points into a per-kind lookup list. Every lookup helper searches
 * its list by original Guid (or by value for dates and strings) and appends a new entry on a miss,
 * so all helpers share these lists as state. Local ids count up from 1 per list and mean something
 * only inside one collection instance.
 */
using Shared.Data.Entities;
using System.Text.Json.Serialization;

namespace Shared.QR.Json.Models
{
    public class DocumentCollectionQRModel
    {
        /// <summary>
        /// Two- and three-letter JSON names keep the serialized payload short; the lists are
        /// getter-only, so the instance cannot be replaced, only appended to.
        /// </summary>
        [JsonPropertyName("DR")]
        public List<DriverQRModel> Drivers { get; } = [];
        [JsonPropertyName("DT")]
        public List<DocumentTypeQRModel> DocumentTypes { get; } = [];
        [JsonPropertyName("SE")]
        public List<SeriesQRModel> Series { get; } = [];
        [JsonPropertyName("DO")]
        public List<DocumentQRModel> Documents { get; } = [];
        [JsonPropertyName("DL")]
        public List<DocumentLineQRModel> DocumentLines { get; } = [];
        [JsonPropertyName("VH")]
        public List<VehicleQRModel> Vehicles { get; } = [];
        [JsonPropertyName("PR")]
        public List<ProductQRModel> Products { get; } = [];
        [JsonPropertyName("UM")]
        public List<UOMQRModel> UOMs { get; } = [];

        /// <summary>
        /// Unlike the other lookup lists, strings and dates are deduplicated by their value, not by
        /// an original Guid.
        /// </summary>
        [JsonPropertyName("STR")]
        public List<StringQRModel> Strings { get; } = [];
        [JsonPropertyName("DAT")]
        public List<DateQRModel> Dates { get; } = [];

        /// <summary>
        /// Returns true both when the document is newly added and when it was already present.
        /// </summary>
        public bool AddDocument(Document document)
        {
            // A document already added, matched by its source Guid, is skipped entirely, so its
            // lines are not appended a second time.
            if (Documents.FirstOrDefault(d => d.OriginalId == document.Id) is not null)
                return true;

            // Next local id is the highest existing id plus one: an empty list gives 1, and ids 1,
            // 2, 3 give 4.
            int documentId = Documents.Any() ? Documents.Max(d => d.Id) + 1 : 1;
            // The helpers run in initializer order and may append to their lookup lists before the
            // document itself is added. A null Id or DestinationLocationId throws here, before
            // anything is added to Documents.
            DocumentQRModel documentQR = new()
            {
                Id = documentId,
                OriginalId = document.Id!.Value,
                DocumentTypeId = GetDocumentTypeModelId(document),
                SeriesId = GetSeriesModelId(document),

                Number = document.Number,
                DateId = GetDateModelId(DateOnly.FromDateTime(document.Date)),
                LocationId = document.DestinationLocationId!.Value,
                OriginLocationId = document.OriginLocationId,
                SupplierId = document.SupplierId,
                DriverId = GetDriverModelId(document),
                VehicleId = GetVehicleModelId(document),
            };
            // If a later line throws, for example on a missing ProductId or UOMId, this document
            // and any lines appended before it stay in the collection.
            Documents.Add(documentQR);

            foreach (DocumentLine documentLine in document.DocumentLines)
            {
                // Line ids count across the whole collection, not per document. If the first
                // document has 3 lines (ids 1 to 3), the next document's lines start at 4; the
                // per-document position is kept separately in LineNumber.
                int documentLineId = DocumentLines.Any() ? DocumentLines.Max(d => d.Id) + 1 : 1;
                DocumentLineQRModel documentLineQR = new()
                {
                    Id = documentLineId,
                    OriginalId = documentLine.Id!.Value,
                    DocumentId = documentQR.Id,
                    LineNumber = documentLine.LineNumber,
                    ProductId = GetProductModelId(documentLine),
                    Quantity = documentLine.Quantity,
                    UOMId = GetUOMModelId(documentLine),
                };
                DocumentLines.Add(documentLineQR);
            }

            return true;
        }

        /// <summary>
        /// Matches with string equality, so values differing only in case get separate entries.
        /// </summary>
        private int GetStringModelId(string value)
        {
            StringQRModel? stringQR = Strings.FirstOrDefault(t => t.Value == value);
            if (stringQR is null)
            {
                stringQR = new()
                {
                    Id = Strings.Any() ? Strings.Max(d => d.Id) + 1 : 1,
                    Value = value,
                };
                Strings.Add(stringQR);
            }

            return stringQR.Id;
        }
        /// <summary>
        /// The caller drops the time of day, so documents dated on the same calendar day share one
        /// date entry.
        /// </summary>
        private int GetDateModelId(DateOnly value)
        {
            DateQRModel? dateQR = Dates.FirstOrDefault(t => t.Value == value);
            if (dateQR is null)
            {
                dateQR = new()
                {
                    Id = Dates.Any() ? Dates.Max(d => d.Id) + 1 : 1,
                    Value = value,
                };
                Dates.Add(dateQR);
            }

            return dateQR.Id;
        }
        /// <summary>
        /// Keyed by DocumentTypeId; Code and Description come from the first document that
        /// introduces the type, and later documents with the same id reuse that entry even if their
        /// text differs.
        /// </summary>
        private int GetDocumentTypeModelId(Document document)
        {
            DocumentTypeQRModel? documentTypeQR = DocumentTypes.FirstOrDefault(t => t.OriginalId == document.DocumentTypeId!.Value);
            if (documentTypeQR is null)
            {
                documentTypeQR = new()
                {
                    Id = DocumentTypes.Any() ? DocumentTypes.Max(d => d.Id) + 1 : 1,
                    OriginalId = document.DocumentTypeId!.Value,
                    Code = document.DocumentTypeCode,
                    Description = document.DocumentTypeDescription,
                };
                DocumentTypes.Add(documentTypeQR);
            }

            return documentTypeQR.Id;
        }
        /// <summary>
        /// Keyed by SeriesId; Code is captured from the first document carrying that series.
        /// </summary>
        private int GetSeriesModelId(Document document)
        {
            SeriesQRModel? seriesQR = Series.FirstOrDefault(s => s.OriginalId == document.SeriesId!.Value);
            if (seriesQR is null)
            {
                seriesQR = new()
                {
                    Id = Series.Any() ? Series.Max(d => d.Id) + 1 : 1,
                    OriginalId = document.SeriesId!.Value,
                    Code = document.SeriesCode,
                };
                Series.Add(seriesQR);
            }

            return seriesQR.Id;
        }
        /// <summary>
        /// A document without a driver gets null and adds no driver entry.
        /// </summary>
        private int? GetDriverModelId(Document document)
        {
            if (!document.DriverId.HasValue)
                return null;

            DriverQRModel? driverQR = Drivers.FirstOrDefault(s => s.OriginalId == document.DriverId);
            if (driverQR is null)
            {
                driverQR = new()
                {
                    Id = Drivers.Any() ? Drivers.Max(d => d.Id) + 1 : 1,
                    OriginalId = document.DriverId!.Value,
                    Name = document.DriverName,
                };
                Drivers.Add(driverQR);
            }

            return driverQR.Id;
        }
        /// <summary>
        /// A document without a vehicle gets null and adds no vehicle entry; otherwise Model and
        /// LicensePlate come from the first document with that vehicle.
        /// </summary>
        private int? GetVehicleModelId(Document document)
        {
            if (!document.VehicleId.HasValue)
                return null;

            VehicleQRModel? vehicleQR = Vehicles.FirstOrDefault(s => s.OriginalId == document.VehicleId);
            if (vehicleQR is null)
            {
                vehicleQR = new()
                {
                    Id = Vehicles.Any() ? Vehicles.Max(d => d.Id) + 1 : 1,
                    OriginalId = document.VehicleId!.Value,
                    Model = document.VehicleModel,
                    LicensePlate = document.VehicleLicensePlate,
                };
                Vehicles.Add(vehicleQR);
            }

            return vehicleQR.Id;
        }
        /// <summary>
        /// Keyed by the line's ProductId; the product Name is taken from the first such line's
        /// Description.
        /// </summary>
        private int GetProductModelId(DocumentLine documentLine)
        {
            ProductQRModel? productQR = Products.FirstOrDefault(t => t.OriginalId == documentLine.ProductId!.Value);
            if (productQR is null)
            {
                productQR = new()
                {
                    Id = Products.Any() ? Products.Max(d => d.Id) + 1 : 1,
                    OriginalId = documentLine.ProductId!.Value,
                    Name = documentLine.Description,
                    Reference = documentLine.ProductReference,
                };
                Products.Add(productQR);
            }

            return productQR.Id;
        }
        /// <summary>
        /// Keyed by the line's UOMId; Name and Abbreviation are captured from the first line using
        /// that unit.
        /// </summary>
        private int GetUOMModelId(DocumentLine documentLine)
        {
            UOMQRModel? uOMQR = UOMs.FirstOrDefault(t => t.OriginalId == documentLine.UOMId!.Value);
            if (uOMQR is null)
            {
                uOMQR = new()
                {
                    Id = UOMs.Any() ? UOMs.Max(d => d.Id) + 1 : 1,
                    OriginalId = documentLine.UOMId!.Value,
                    Name = documentLine.UOMName,
                    Abbreviation = documentLine.UOMAbbreviation,
                };
                UOMs.Add(uOMQR);
            }

            return uOMQR.Id;
        }
    }
}
