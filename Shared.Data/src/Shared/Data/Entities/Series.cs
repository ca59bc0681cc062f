/*
 * Describes a series whose code and name may both be null, with an active flag.
 */
namespace Shared.Data.Entities;

public class Series : BaseDBEntity
{
    public string? Code { get; set; }
    public string? Name { get; set; }
    public bool Active { get; set; }
}
