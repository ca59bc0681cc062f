using System.Text.Json.Serialization;

namespace Shared.QR.Json.Models
{
    /// <summary>
    /// A series entry, pairing the local Id with the source series Guid and its code.
    /// </summary>
    public class SeriesQRModel
    {
        [JsonPropertyName("I")]
        public int Id { get; init; } = 1;
        [JsonPropertyName("O")]
        public required Guid OriginalId { get; init; }
        [JsonPropertyName("C")]
        public string Code { get; init; } = string.Empty;
    }
}
