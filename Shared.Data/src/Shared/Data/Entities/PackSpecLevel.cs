/*
 * Numbers one level of a packing specification and lists the materials used at that level.
 */
namespace Shared.Data.Entities;

public class PackSpecLevel : BaseDBEntity
{
    public Guid? PackSpecId { get; set; }
    public PackSpec? PackSpec { get; set; }
    public int LevelNumber { get; set; }
    public List<PackSpecMaterial>? PackSpecMaterials { get; set; }
}
