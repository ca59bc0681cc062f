namespace Shared.Data.Entities;

public class EggSize : BaseDBEntity
{
    public string Code { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
    public decimal MinWeight { get; set; }
    /// <summary>
    /// Null means no upper bound.
    /// </summary>
    public decimal? MaxWeight { get; set; }
}
