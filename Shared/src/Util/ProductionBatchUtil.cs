using Shared.Data.Entities;

namespace Shared.Util;

public static class ProductionBatchUtil
{
    /// <summary>
    /// A batch is complete once it holds everything its finished-product lot is built from.
    /// </summary>
    public static bool IsComplete(ProductionBatch productionBatch) =>
        !string.IsNullOrWhiteSpace(productionBatch.BatchCode)
        && productionBatch.LotSequenceNumber > 0
        && !string.IsNullOrWhiteSpace(productionBatch.TradeLotCode)
        && productionBatch.PackingCenterLocation != null
        && !string.IsNullOrWhiteSpace(productionBatch.EggProducerCode)
        && productionBatch.LayDate != null
        && productionBatch.BestBeforeDate != null;
}
