/*
 * Optional activity, egg-supply, product-type and laying-house criteria for querying suppliers.
 */
namespace Shared.Data.Filters;

public class SupplierFilter : BaseEntityFilter
{
    public bool? Active { get; set; }
    public bool? SuppliesEggs { get; set; }
    public List<Guid>? ProductTypeIds { get; set; }
    public bool? HasLayingHouses { get; set; }
}
