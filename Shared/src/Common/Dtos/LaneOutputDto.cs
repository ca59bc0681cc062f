/*
 * Holds one lane's output as plain display values: packing centre, product and quantity, egg grade
 * and size, lot and trade lot codes, packing and best-before dates, and GTIN. Every string
 * property starts as an empty string rather than null.
 */
namespace Shared.Common.Dtos;

/// <summary>
/// What one lane of an egg grader packs in the current production batch.
/// </summary>
public class LaneOutputDto
{
    public int Lane { get; set; }
    public string PackingCenterCode { get; set; } = string.Empty;
    public string PackingCenterName { get; set; } = string.Empty;
    public string ProductName { get; set; } = string.Empty;
    public decimal Quantity { get; set; }
    public string EggGrade { get; set; } = string.Empty;
    public string EggSize { get; set; } = string.Empty;
    public string EggSizeDescription { get; set; } = string.Empty;
    public string LotCode { get; set; } = string.Empty;
    public string TradeLotCode { get; set; } = string.Empty;
    public DateTime PackingDate { get; set; }
    public DateTime BestBeforeDate { get; set; }
    public string GTIN { get; set; } = string.Empty;
}
