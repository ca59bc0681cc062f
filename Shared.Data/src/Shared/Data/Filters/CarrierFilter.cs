/*
 * Carrier filter criteria with a nullable active flag that can be left unset.
 */
namespace Shared.Data.Filters;

public class CarrierFilter : BaseEntityFilter
{
    public bool? Active { get; set; }
} 
