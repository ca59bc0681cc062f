/*
 * Holds optional product, location and handling unit ids for inventory queries.
 */
namespace Shared.Data.Filters;

public class InventoryFilter
{
    public Guid? ProductId { get; set; }
    public Guid? LocationId { get; set; }
    public Guid? HandlingUnitId { get; set; }
}
