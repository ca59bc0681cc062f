/*
 * A single optional product id for querying product handling-unit-type mappings.
 */
namespace Shared.Data.Filters;

public class ProductHandlingUnitTypeMappingFilter : BaseEntityFilter
{
    public Guid? ProductId { get; set; }
}
