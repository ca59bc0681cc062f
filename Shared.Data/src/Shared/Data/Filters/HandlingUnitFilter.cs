/*
 * Handling unit criteria; both label strings default to empty rather than null.
 */
namespace Shared.Data.Filters;

public class HandlingUnitFilter
{
    public Guid? SeriesId { get; set; }
    public string LabelCode { get; set; } = string.Empty;
    public string LabelCodeSearch { get; set; } = string.Empty;
}
