/*
 * Direction of a stock movement, either into or out of stock.
 */
namespace Data.Entities.Enums;

public enum StockMovementDirection
{
    In,
    Out,
}
