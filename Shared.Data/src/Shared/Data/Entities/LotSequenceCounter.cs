using Data.Entities.Interfaces;

namespace Shared.Data.Entities;

/// <summary>
/// Next lot sequence number per (ProductionDate, PackingCenterLocationId, SeriesId).
/// </summary>
public class LotSequenceCounter : BaseDBEntity, IHasVersion
{
    public DateTime ProductionDate { get; set; }
    public Guid? PackingCenterLocationId { get; set; }
    public Guid? SeriesId { get; set; }
    public int NextNumber { get; set; }
    public int Version { get; set; }
}
