/*
 * Egg producer criteria: a type code, a production system id and a list of location ids.
 */
using Shared.Data.Enums;

namespace Shared.Data.Filters;

public class EggProducerFilter : BaseEntityFilter
{
    public EggProducerTypeCode? EggProducerTypeCode { get; set; }
    public Guid? EggProductionSystemId { get; set; }
    public List<Guid>? LocationIds { get; set; } 
}
