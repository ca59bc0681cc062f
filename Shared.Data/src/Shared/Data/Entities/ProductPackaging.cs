/*
 * Describes one packaging of a product, with an optional name and GTIN, a quantity, an alternate
 * reference and numbered lines of contained products.
 */
namespace Shared.Data.Entities;

public class ProductPackaging : BaseDBEntity
{
    public Guid? ProductId { get; set; }
    public Product? Product { get; set; }
    public string? Name { get; set; }
    public decimal Quantity { get; set; }
    public string? GTIN { get; set; }
    public string AltReference { get; set; } = string.Empty;
    public List<ProductPackagingLine>? ProductPackagingLines { get; set; }
}
