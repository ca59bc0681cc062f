namespace Shared.Data.Entities;

/// <summary>
/// A report category; Id is also the folder name under the report directory.
/// </summary>
public class ReportType
{
    public string Id { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
}
