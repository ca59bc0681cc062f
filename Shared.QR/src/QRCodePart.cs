/*
 * Holds one numbered slice of a series' text and builds the string to encode: part 2 of 3 gives
 * "mpQR|2|3=" followed by the data.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Shared.QR
{
    public class QRCodePart
    {
        public int PartNumber { get; }
        public int TotalParts { get; }
        public string Data { get; }
        [JsonIgnore]
        public string Code => $"mpQR|{PartNumber}|{TotalParts}={Data}";

        public QRCodePart(int partNumber, int totalParts, string data)
        {
            PartNumber = partNumber;
            TotalParts = totalParts;
            Data = data;
        }
    }
}
