/*
 * Describes a stock tracking type by its code alone; products refer to it.
 */
namespace Shared.Data.Entities;

public class StockTrackingType : BaseDBEntity
{
    public string Code { get; set; } = string.Empty;
}
