/*
 * Names a product held by a packing specification, with one quantity and unit and a total quantity
 * with a second unit, so the two amounts may be counted in different units.
 */
namespace Shared.Data.Entities;

public class PackSpecProduct : BaseDBEntity
{
    public string Name { get; set; } = string.Empty;
    public Guid? PackSpecId { get; set; }
    public PackSpec? PackSpec { get; set; }
    public Guid? ProductId { get; set; }
    public Product? Product { get; set; }
    public decimal Quantity { get; set; }
    public Guid? QuantityUOMId { get; set; }
    public UOM? QuantityUOM { get; set; }
    public decimal TotalQuantity { get; set; }
    public Guid? TotalQuantityUOMId { get; set; }
    public UOM? TotalQuantityUOM { get; set; }
}
