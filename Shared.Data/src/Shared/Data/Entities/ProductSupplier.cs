/*
 * Links a product to a supplier, with the supplier's own optional reference and GTIN for that
 * product.
 */
namespace Shared.Data.Entities;

public class ProductSupplier : BaseDBEntity
{
    public Guid? ProductId { get; set; }
    public Product? Product { get; set; }
    public Guid? SupplierId { get; set; }
    public Supplier? Supplier { get; set; }
    public string? SupplierReference { get; set; }
    public string? GTIN { get; set; }
}
