namespace Shared.Data.Entities;

public class EggProductionSystem : BaseDBEntity
{
    /// <summary>
    /// Matches the first character of an egg producer code ("0".."3").
    /// </summary>
    public string Code { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
}
