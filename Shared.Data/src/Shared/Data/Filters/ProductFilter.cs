/*
 * Nullable criteria for querying products. Single ids and yes/no flags sit beside id lists: Ids
 * and ProductTypeIds to include, and ExcludedIds to leave out.
 */
namespace Shared.Data.Filters;

public class ProductFilter : BaseEntityFilter
{
    public List<Guid>? Ids { get; set; }
    public Guid? ActivityStatusId { get; set; }
    public Guid? EggGradeId { get; set; }
    public Guid? EggProductionSystemId { get; set; }
    public List<Guid>? ProductTypeIds { get; set; }
    public Guid? UOMId { get; set; }
    public bool? HasBOM { get; set; }
    public bool? HasProductPackaging { get; set; }
    public bool? HasGtin { get; set; }
    public List<Guid>? ExcludedIds { get; set; }
}
