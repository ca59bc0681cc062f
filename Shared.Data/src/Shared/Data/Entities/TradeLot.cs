/*
 * Records a trade lot code with its production date and a producer type, which is Internal when
 * unset.
 */
using Shared.Data.Enums;

namespace Shared.Data.Entities;

public class TradeLot : BaseDBEntity
{
    public string Code { get; set; } = string.Empty;
    public DateTime ProductionDate { get; set; }
    public EggProducerTypeCode EggProducerTypeCode { get; set; }
}
