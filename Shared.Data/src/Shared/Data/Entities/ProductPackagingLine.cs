/*
 * Gives one numbered line of a product packaging: the product it contains, its quantity and its
 * unit.
 */
namespace Shared.Data.Entities;

public class ProductPackagingLine : BaseDBEntity
{
    public Guid? ProductPackagingId { get; set; }
    public ProductPackaging? ProductPackaging { get; set; }
    public int LineNumber { get; set; }
    public Guid? ProductId { get; set; }
    public Product? Product { get; set; }
    public decimal Quantity { get; set; }
    public Guid? UOMId { get; set; }
    public UOM? UOM { get; set; }
}
