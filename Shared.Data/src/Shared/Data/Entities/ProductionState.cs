/*
 * Describes a production state, used by run products, by code, name and display colour.
 */
namespace Shared.Data.Entities;

public class ProductionState : BaseDBEntity
{
    public string Code { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
    public string Color { get; set; } = string.Empty;
}
