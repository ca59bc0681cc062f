using System.Text.Json.Serialization;

namespace Shared.QR.Json.Models
{
    /// <summary>
    /// A unit-of-measure entry, pairing the local Id with the source unit's Guid, name and
    /// abbreviation.
    /// </summary>
    public class UOMQRModel
    {
        [JsonPropertyName("I")]
        public int Id { get; init; } = 1;
        [JsonPropertyName("O")]
        public required Guid OriginalId { get; init; }
        [JsonPropertyName("N")]
        public string Name { get; init; } = string.Empty;
        [JsonPropertyName("A")]
        public string Abbreviation { get; init; } = string.Empty;
    }
}
