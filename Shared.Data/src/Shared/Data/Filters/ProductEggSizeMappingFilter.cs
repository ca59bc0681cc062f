/*
 * Optional product and egg-size criteria for querying product egg-size mappings.
 */
namespace Shared.Data.Filters;

public class ProductEggSizeMappingFilter : BaseEntityFilter
{
    public Guid? ProductId { get; set; }
    public Guid? EggSizeId { get; set; }
}
