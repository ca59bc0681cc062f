/*
 * Lists operation kinds by position, Incoming 0 through ProductionOut 8, as read by DocumentType.
 */
namespace Shared.Data.Enums;

public enum OperationTypeCode
{
    Incoming,
    Outgoing,
    Internal,
    External,
    Hatchery,
    Adjustment,
    Production,
    ProductionIn,
    ProductionOut,
}
