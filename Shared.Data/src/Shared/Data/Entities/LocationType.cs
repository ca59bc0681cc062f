/*
 * Classifies locations by code and name, with flags for holding stock, being a root, producing
 * eggs and being a system type; WarehouseId names one fixed row.
 */
namespace Shared.Data.Entities;

public class LocationType : BaseDBEntity
{
    public static readonly Guid WarehouseId = new("12f4180f-9b24-4907-a56e-e5497ac639ce");
    public string Code { get; set; } = string.Empty;

    public string Name { get; set; } = string.Empty;
    public bool HasStock { get; set; }
    public bool IsRoot { get; set; }
    public bool ProducesEggs { get; set; }
    public bool IsSystem { get; set; }
}
