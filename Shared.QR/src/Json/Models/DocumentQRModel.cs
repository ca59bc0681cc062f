/*
 * One document in the compact QR JSON. Type, series, date, driver and vehicle are local ids into
 * the collection's lookup lists, while locations and supplier keep their original Guids.
 */
using System.Text.Json.Serialization;

namespace Shared.QR.Json.Models
{
    public class DocumentQRModel
    {
        [JsonPropertyName("ID")]
        public int Id { get; init; }
        [JsonPropertyName("OR")]
        public required Guid OriginalId { get; init; }
        /// <summary>
        /// Here "DT" is a single document-type id; in the collection the same name holds the list
        /// of types.
        /// </summary>
        [JsonPropertyName("DT")]
        public int DocumentTypeId { get; init; } = 1;
        [JsonPropertyName("SI")]
        public int SeriesId { get; init; } = 1;
        [JsonPropertyName("NM")]
        public int Number { get; init; }
        [JsonPropertyName("DA")]
        public int DateId { get; init; } = 1;
        [JsonPropertyName("LO")]
        public Guid LocationId { get; init; }
        [JsonPropertyName("OL")]
        public Guid? OriginLocationId { get; init; }
        [JsonPropertyName("SP")]
        public Guid? SupplierId { get; init; }
        /// <summary>
        /// Null when the source document has no driver.
        /// </summary>
        [JsonPropertyName("DR")]
        public int? DriverId { get; init; }
        [JsonPropertyName("VH")]
        public int? VehicleId { get; init; }
    }
}
