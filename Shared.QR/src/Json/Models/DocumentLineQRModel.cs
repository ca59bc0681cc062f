/*
 * One document line in the compact QR JSON. DocumentId, ProductId and UOMId are local ids into the
 * collection's Documents, Products and UOMs lists, while OriginalId keeps the source line's Guid.
 */
using System.Text.Json.Serialization;

namespace Shared.QR.Json.Models
{
    public class DocumentLineQRModel
    {
        [JsonPropertyName("ID")]
        public required int Id { get; init; }
        [JsonPropertyName("OI")]
        public required Guid OriginalId { get; init; }
        /// <summary>
        /// The default of 1 matches the first local id a collection hands out.
        /// </summary>
        [JsonPropertyName("DI")]
        public int DocumentId { get; init; } = 1;
        [JsonPropertyName("LN")]
        public int LineNumber { get; init; } = 1;
        [JsonPropertyName("PI")]
        public int ProductId { get; init; } = 1;
        [JsonPropertyName("QT")]
        public decimal Quantity { get; init; } = 1;
        [JsonPropertyName("UI")]
        public int UOMId { get; init; } = 1;

        /// <summary>
        /// Nullable ids, written as null when no value is set.
        /// </summary>
        [JsonPropertyName("LT")]
        public int? LotNumberId { get; init; }
        [JsonPropertyName("BN")]
        public int? BatchNumberId { get; init; }
        [JsonPropertyName("PC")]
        public int? LPNCodeId { get; init; }
        [JsonPropertyName("ED")]
        public int? ExpirationDateId { get; init; }
    }
}
