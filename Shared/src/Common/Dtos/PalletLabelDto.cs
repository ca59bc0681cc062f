namespace Shared.Common.Dtos;

/// <summary>
/// One row of the "PalletLabel" report source: a handling unit's label with its document, lot and
/// product details (DocumentPrintingService.PrintPalletLabels).
/// </summary>
public class PalletLabelDto
{
    public string LabelCode { get; set; } = string.Empty;
    public string? DocumentBarcode { get; set; }
    public string OriginLocationName { get; set; } = string.Empty;
    public string DestinationLocationName { get; set; } = string.Empty;
    public DateTime? LayDate { get; set; }
    public string? EggProducerCode { get; set; }
    public string ProductName { get; set; } = string.Empty;
    public decimal Quantity { get; set; }
    public string UOMAbbreviation { get; set; } = string.Empty;
}
