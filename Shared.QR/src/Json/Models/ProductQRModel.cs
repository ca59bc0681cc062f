/*
 * A product entry, pairing the local Id with the source product's Guid; Name is filled from a
 * document line's description.
 */
using System.Text.Json.Serialization;

namespace Shared.QR.Json.Models
{
    public class ProductQRModel
    {
        [JsonPropertyName("I")]
        public int Id { get; init; } = 1;
        [JsonPropertyName("O")]
        public required Guid OriginalId { get; init; }
        [JsonPropertyName("N")]
        public string Name { get; init; } = string.Empty;
        [JsonPropertyName("R")]
        public string Reference { get; init; } = string.Empty;
    }
}
