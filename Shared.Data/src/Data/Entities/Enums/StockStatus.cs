/*
 * Stock status values; Available is the only one defined.
 */
namespace Data.Entities.Enums;

public enum StockStatus
{
    Available,
}
