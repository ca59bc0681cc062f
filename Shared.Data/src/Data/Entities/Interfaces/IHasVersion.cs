/*
 * Marks entities that carry a Version, which AppDbContext makes a concurrency token.
 */
namespace Data.Entities.Interfaces;

public interface IHasVersion
{
    int Version { get; set; }
}
