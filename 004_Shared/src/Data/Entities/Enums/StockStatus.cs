namespace Data.Entities.Enums;

public enum StockStatus
{
    Available,
    Reserved,
    Blocked,
}
