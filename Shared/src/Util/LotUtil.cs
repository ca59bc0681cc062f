using Shared.Data.Entities;

namespace Shared.Util;

/// <summary>
/// Lot codes and new hatchery lots.
/// </summary>
public static class LotUtil
{
    /// <summary>
    /// Series, lay date and producer code, e.g. "A-20250314-2PT1234".
    /// </summary>
    public static string GenerateHatcheryCode(string seriesCode, DateTime layDate, string producerCode) =>
        $"{seriesCode}-{layDate:yyyyMMdd}-{producerCode}";

    /// <summary>
    /// Series and the current time to the millisecond, e.g. "A-20250314153012123".
    /// </summary>
    public static string GenerateDefaultCode(string seriesCode) =>
        $"{seriesCode}-{DateTime.Now:yyyyMMddHHmmssfff}";

    /// <summary>
    /// A new, unsaved hatchery lot, best before 28 days after its lay date.
    /// </summary>
    public static Lot CreateHatcheryLot(LotType lotType, Series series, Product product, DateTime layDate, EggProductionSystem eggProductionSystem, string producerCode) => new()
    {
        Code = GenerateHatcheryCode(series.Code, layDate, producerCode),
        LotType = lotType,
        LotTypeId = lotType.Id,
        Series = series,
        SeriesId = series.Id,
        Product = product,
        ProductId = product.Id,
        LayDate = layDate,
        BestBeforeDate = layDate.AddDays(28),
        EggProductionSystem = eggProductionSystem,
        EggProductionSystemId = eggProductionSystem.Id,
        EggProducerCode = producerCode,
    };
}
