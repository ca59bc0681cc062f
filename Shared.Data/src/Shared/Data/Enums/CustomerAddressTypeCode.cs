/*
 * Lists customer address kinds; Fiscal, value 0, is the default of an unset field.
 */
namespace Shared.Data.Enums;

public enum CustomerAddressTypeCode
{
    Fiscal,
    Shipping,
}
