/*
 * A country with its name and an optional two-letter code.
 */
namespace Shared.Data.Entities;

public class Country : BaseDBEntity
{
    public string Name { get; set; } = string.Empty;
    public string? Iso2 { get; set; }
}
