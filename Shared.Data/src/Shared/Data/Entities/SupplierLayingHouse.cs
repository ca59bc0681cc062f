/*
 * Links a supplier to a laying house identified only by an optional producer code.
 */
namespace Shared.Data.Entities;

public class SupplierLayingHouse : BaseDBEntity
{
    public Guid? SupplierId { get; set; }
    public Supplier? Supplier { get; set; }
    public string? EggProducerCode { get; set; }
}
