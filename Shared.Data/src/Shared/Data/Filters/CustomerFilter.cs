/*
 * Customer filter criteria with two nullable flags: active and pending orders.
 */
namespace Shared.Data.Filters;

public class CustomerFilter : BaseEntityFilter
{
    public bool? Active { get; set; }
    public bool? HasPendingOrders { get; set; }
}
