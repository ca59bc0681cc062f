/*
 * Links a product id to an egg size; only the size side has a reference.
 */
namespace Shared.Data.Entities;

public class ProductEggSizeMapping : BaseDBEntity
{
    public Guid? ProductId { get; set; }
    public Guid? EggSizeId { get; set; }
    public EggSize? EggSize { get; set; }
}
