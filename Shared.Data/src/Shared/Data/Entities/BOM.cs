/*
 * Bill of materials for a product, with its lines; BaseQuantity starts at 1, and ProductId has no
 * navigation here.
 */
namespace Shared.Data.Entities;

public class BOM : BaseDBEntity
{
    public string Name { get; set; } = string.Empty;
    public int FreshEggQuantity { get; set; }
    public int BaseQuantity { get; set; } = 1;
    public Guid? ActivityStatusId { get; set; }
    public ActivityStatus? ActivityStatus { get; set; }
    public Guid? ProductId { get; set; }
    public List<BOMLine>? Lines { get; set; }
}
