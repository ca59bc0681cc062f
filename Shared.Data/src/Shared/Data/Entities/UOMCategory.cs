/*
 * Declares a unit category that holds only a name.
 */
namespace Shared.Data.Entities;

public class UOMCategory : BaseDBEntity
{
    public string Name { get; set; } = string.Empty;
}
