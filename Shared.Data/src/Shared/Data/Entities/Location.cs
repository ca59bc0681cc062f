/*
 * Describes a place as a node in a tree: Parent and Children link locations to each other, and
 * TypeId sets its kind. Flags mark what the location may do with eggs, finished products and
 * production components, and whether it is active or virtual. It also keeps address fields,
 * producer and packing centre codes, a Gln and its terminals. ProductionId names one fixed
 * location row.
 */
namespace Shared.Data.Entities;

public class Location : BaseDBEntity
{
    public static readonly Guid ProductionId = new("cf23bb1b-da20-4031-9cca-6b95a7a713a6");

    public string Code { get; set; } = string.Empty;
    public string Name { get; set; } = string.Empty;
    public Guid? ParentId { get; set; }
    public Location? Parent { get; set; }
    public List<Location>? Children { get; set; }
    public Guid? TypeId { get; set; }
    public LocationType? Type { get; set; }
    public bool Active { get; set; }
    public bool CanReceiveEggs { get; set; }
    public bool CanStoreFinishedProducts { get; set; }
    public bool CanSupplyProductionComponents { get; set; }
    public string? EggProducerCode { get; set; }
    public string PackingCentreCode { get; set; } = string.Empty;
    public string? Address { get; set; }
    public string? City { get; set; }
    public string? PostalCode { get; set; }
    public Guid? CountryId { get; set; }
    public Country? Country { get; set; }
    public bool IsVirtual { get; set; }
    public string? Gln { get; set; }
    public List<Terminal>? Terminals { get; set; }
}
