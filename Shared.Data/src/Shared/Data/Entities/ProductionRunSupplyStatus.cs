/*
 * Describes a production run supply status by code and name.
 */
namespace Shared.Data.Entities;

public class ProductionRunSupplyStatus : BaseDBEntity
{
    public string Code { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
}
