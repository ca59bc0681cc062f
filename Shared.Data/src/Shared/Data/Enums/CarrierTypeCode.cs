/*
 * Lists carrier kinds; Internal has value 0, so it is the default of an unset field.
 */
namespace Shared.Data.Enums;

public enum CarrierTypeCode
{
    Internal,
    External,
}
