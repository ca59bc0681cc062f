/*
 * Describes a unit by name, abbreviation and decimal factor, flags the system base unit and prints
 * as its name; BaseUnitId fixes one row.
 */
namespace Shared.Data.Entities;

public class UOM : BaseDBEntity
{
    public static readonly Guid BaseUnitId = new("bf978a58-4a29-4d07-bd33-eefc001cc82f");

    public string Name { get; set; } = string.Empty;
    public string Abbreviation { get; set; } = string.Empty;
    public decimal Factor { get; set; }
    public bool IsSystemBaseUnit { get; set; }

    public override string ToString() => Name;
}
