/*
 * Declares a row tied to a packing specification; only the specification link is held.
 */
namespace Shared.Data.Entities;

public class PackSpecOperationType : BaseDBEntity
{
    public Guid? PackSpecId { get; set; }
    public PackSpec? PackSpec { get; set; }
}
