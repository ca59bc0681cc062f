/*
 * Lists producer kinds by position: Internal is 0, External 1 and NotApplicable 2.
 */
namespace Shared.Data.Enums;

public enum EggProducerTypeCode
{
    Internal,
    External,
    NotApplicable,
}
