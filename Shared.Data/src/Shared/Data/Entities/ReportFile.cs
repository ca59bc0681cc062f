namespace Shared.Data.Entities;

/// <summary>
/// A report layout file on disk (not a database row); Id is the normalised path relative to the
/// report directory, e.g. "palletlabels/a.frx".
/// </summary>
public class ReportFile : BaseEntity
{
    public string Id { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
    public string ReportTypeId { get; set; } = string.Empty;
    public DateTime LastModified { get; set; }
    public long Size { get; set; }
    public byte[]? Content { get; set; }
}
