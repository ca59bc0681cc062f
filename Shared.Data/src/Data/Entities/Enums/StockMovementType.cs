/*
 * Kinds of stock movement, from transfers and packaging use to adjustments.
 */
namespace Data.Entities.Enums;

public enum StockMovementType
{
    Transfer,
    UsePackaging,
    TransferFromAB,
    TransferToAC,
    Adjustment,
}
