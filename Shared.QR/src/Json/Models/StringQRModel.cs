using System.Text.Json.Serialization;

namespace Shared.QR.Json.Models
{
    /// <summary>
    /// A deduplicated string value with a local Id, matched by exact value rather than by a source
    /// Guid.
    /// </summary>
    public class StringQRModel
    {
        [JsonPropertyName("I")]
        public int Id { get; init; } = 1;
        [JsonPropertyName("V")]
        public string Value { get; init; } = string.Empty;
    }
}
