namespace Shared.Data.Entities;

/// <summary>
/// Pallet / SSCC unit. LabelCode = SeriesCode + LocationCode + Date (yyMMdd) + Counter (D4).
/// </summary>
public class HandlingUnit : BaseDBEntity
{
    public Guid? HandlingUnitTypeId { get; set; }
    public Guid? SeriesId { get; set; }
    public Series? Series { get; set; }
    public string SeriesCode { get; set; } = string.Empty;
    public string LocationCode { get; set; } = string.Empty;
    public DateTime Date { get; set; }
    public int Counter { get; set; }
    public string LabelCode { get; set; } = string.Empty;
}
