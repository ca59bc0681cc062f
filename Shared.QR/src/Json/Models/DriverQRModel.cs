/*
 * A driver entry in the QR lookup list, pairing a local Id with the source driver's Guid and name.
 */
using System.Text.Json.Serialization;

namespace Shared.QR.Json.Models
{
    public class DriverQRModel
    {
        [JsonPropertyName("I")]
        public required int Id { get; init; }
        [JsonPropertyName("O")]
        public required Guid OriginalId { get; init; }
        [JsonPropertyName("N")]
        public string Name { get; init; } = string.Empty;
    }
}
