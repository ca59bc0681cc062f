/*
 * Checks a customer's required fields in a fixed order and returns the first failure. It then
 * requires at least one fiscal address and runs CustomerAddressValidator on every address. A null
 * address list is treated as empty, so a customer without addresses fails on the fiscal check.
 */
using Shared.Data.Entities;
using Shared.Data.Enums;

namespace Shared.Common.Validators;

public class CustomerValidator
{
    private readonly CustomerAddressValidator _customerAddressValidator = new();

    public ValidationResult Validate(Customer customer)
    {
        if (string.IsNullOrWhiteSpace(customer.Code))
            return ValidationResult.Fail("Cliente - Código inválido ou vazio");

        if (string.IsNullOrWhiteSpace(customer.VatNumber))
            return ValidationResult.Fail("Cliente - Nº Contribuinte inválido ou vazio");

        if (string.IsNullOrWhiteSpace(customer.Name))
            return ValidationResult.Fail("Cliente - Nome inválido ou vazio");

        if (customer.Country == null)
            return ValidationResult.Fail("Cliente - País invalido ou vazio");

        List<CustomerAddress> addresses = customer.CustomerAddresses ?? new();

        // One fiscal address is enough for this check, and addresses of other types may sit
        // alongside it.
        if (addresses.FirstOrDefault(a => a.CustomerAddressTypeCode == CustomerAddressTypeCode.Fiscal) == null)
            return ValidationResult.Fail("Cliente - Morada Fiscal invalida ou vazia");

        List<CustomerAddress> deliveryAddresses = addresses
           .Where(a => a.CustomerAddressTypeCode == CustomerAddressTypeCode.Shipping)
           .ToList();

        // Every address is checked, fiscal or not, in list order. The first invalid address's
        // result is returned unchanged.
        foreach (CustomerAddress a in addresses)
        {
            ValidationResult resultAddress = _customerAddressValidator.Validate(a);
            if (!resultAddress.IsValid)
                return resultAddress;
        }

        return ValidationResult.Success();
    }
}
