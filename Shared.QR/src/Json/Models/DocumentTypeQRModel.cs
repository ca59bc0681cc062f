/*
 * A document type entry keyed locally by Id, with its source Guid, code and description kept for
 * the QR JSON.
 */
using System.Text.Json.Serialization;

namespace Shared.QR.Json.Models
{
    public class DocumentTypeQRModel
    {
        [JsonPropertyName("I")]
        public int Id { get; init; } = 1;
        [JsonPropertyName("O")]
        public required Guid OriginalId { get; init; }
        [JsonPropertyName("C")]
        public string Code { get; init; } = string.Empty;
        [JsonPropertyName("D")]
        public string Description { get; init; } = string.Empty;
    }
}
