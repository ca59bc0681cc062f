/*
 * Describes a packing specification by code and name, tied to a handling unit type, and holds its
 * levels, operation types and products as lists that may be null.
 */
namespace Shared.Data.Entities;

public class PackSpec : BaseDBEntity
{
    public string Code { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
    public bool Active { get; set; }
    public Guid? HandlingUnitTypeId { get; set; }
    public HandlingUnitType? HandlingUnitType { get; set; }
    public List<PackSpecLevel>? PackSpecLevels { get; set; }
    public List<PackSpecOperationType>? PackSpecOperationTypes { get; set; }
    public List<PackSpecProduct>? PackSpecProducts { get; set; }
}
