/*
 * One numbered BOM line: a product and its quantity in a unit, with the quantity stored as
 * decimal(18,6).
 */
namespace Shared.Data.Entities;

public class BOMLine : BaseDBEntity
{
    public Guid? BOMId { get; set; }
    public int LineNumber { get; set; }
    public Guid? ProductId { get; set; }
    public Product? Product { get; set; }
    public decimal ProductQuantity { get; set; }
    public Guid? UOMId { get; set; }
    public UOM? UOM { get; set; }
}
