/*
 * Links a supplier id to a product type.
 */
namespace Shared.Data.Entities;

public class SupplierProductType : BaseDBEntity
{
    public Guid? SupplierId { get; set; }
    public Guid? ProductTypeId { get; set; }
    public ProductType? ProductType { get; set; }
}
