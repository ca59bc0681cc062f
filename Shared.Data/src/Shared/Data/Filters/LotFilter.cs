/*
 * Nullable criteria for querying lots; in LotTests, ProductId and LotTypeId together narrow the
 * results, while ProductId alone matches lots of every type.
 */
namespace Shared.Data.Filters;

public class LotFilter : BaseEntityFilter
{
    public Guid? ProductId { get; set; }
    public Guid? LotTypeId { get; set; }
    public string? Code { get; set; }
    public string? TradeLotCode { get; set; }
    public Guid? PackingCenterLocationId { get; set; }
    public DateTime? ProductionDate { get; set; }
    public int? SequenceNumber { get; set; }
}
