/*
 * Classifies products by code and name; the three static ids fix the raw egg, graded egg and
 * packaged egg type rows for direct comparison.
 */
namespace Shared.Data.Entities;

public class ProductType : BaseDBEntity
{
    public static readonly Guid RawEggId = new("6d8c33d4-f3d5-4b96-b23f-193533875791");
    public static readonly Guid GradedEggId = new("848a88a0-39b5-4728-8516-a6b2d4af129e");
    public static readonly Guid PackagedEggId = new("7dba0deb-6c8f-4a99-b8d0-7e30ab375158");

    public string Code { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
}
