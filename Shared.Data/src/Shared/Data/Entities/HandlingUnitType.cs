namespace Shared.Data.Entities;

public class HandlingUnitType : BaseDBEntity
{
    /// <summary>
    /// Code of the pallet handling unit type.
    /// </summary>
    public const string Pallet = "pallet";

    public string Code { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
    public bool Active { get; set; }
}
