using System;
using System.Text.Json.Serialization;

namespace Shared.QR.Json.Models
{
    /// <summary>
    /// DateQRModel is a model to save a document date
    /// to QR series
    /// </summary>
    public class DateQRModel
    {

        [JsonPropertyName("I")]
        public int Id { get; init; } = 1;

        [JsonPropertyName("V")]
        public DateOnly Value { get; init; }


    }
}
