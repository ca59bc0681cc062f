/*
 * Extends BaseEntityFilter with optional criteria that match Location's fields: lists of ids to
 * include or exclude, parent and type ids, and nullable flags. Because each flag is nullable, it
 * can be left unset rather than forced to false.
 */
namespace Shared.Data.Filters;

public class LocationFilter : BaseEntityFilter
{
    public List<Guid>? Ids { get; set; }
    public Guid? ParentId { get; set; }
    public Guid? TypeId { get; set; }
    public bool? ProducesEggs { get; set; }
    public bool? HasStock { get; set; }
    public bool? CanReceiveEggs { get; set; }
    public bool? CanStoreFinishedProducts { get; set; }
    public bool? CanSupplyProductionComponents { get; set; }
    public bool? IsRoot { get; set; }
    public bool? Active { get; set; }
    public bool? IsVirtual { get; set; }
    public List<Guid>? ExcludedIds { get; set; }
}
