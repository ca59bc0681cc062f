/*
 * States a quantity of a product, in the given unit, for one handling unit type.
 */
namespace Shared.Data.Entities;

public class ProductHandlingUnitTypeMapping : BaseDBEntity
{
    public Guid? ProductId { get; set; }
    public Product? Product { get; set; }
    public Guid? HandlingUnitTypeId { get; set; }
    public HandlingUnitType? HandlingUnitType { get; set; }
    public decimal Quantity { get; set; }
    public Guid? UOMId { get; set; }
    public UOM? UOM { get; set; }
}
