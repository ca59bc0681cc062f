using System.Text.Json.Serialization;

namespace Shared.QR.Json.Models
{
    /// <summary>
    /// A vehicle entry, pairing the local Id with the source vehicle's Guid; JSON name "N" holds
    /// the model.
    /// </summary>
    public class VehicleQRModel
    {
        [JsonPropertyName("I")]
        public int Id { get; init; } = 1;
        [JsonPropertyName("O")]
        public required Guid OriginalId { get; init; }
        [JsonPropertyName("N")]
        public string Model { get; init; } = string.Empty;
        [JsonPropertyName("L")]
        public string LicensePlate { get; init; } = string.Empty;
    }
}
