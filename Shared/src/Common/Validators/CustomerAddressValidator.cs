/*
 * Checks a CustomerAddress field by field. The first missing part produces a Portuguese failure
 * message; if none is missing, the result is Success.
 */
using Shared.Data.Entities;

namespace Shared.Common.Validators;

/// <summary>
/// A valid customer address needs a non-blank address, city, postal code and a country.
/// </summary>
public class CustomerAddressValidator
{
    public ValidationResult Validate(CustomerAddress customerAddress)
    {
        if (string.IsNullOrWhiteSpace(customerAddress.Address))
            return ValidationResult.Fail("Morada - Morada inválida ou vazia");

        if (string.IsNullOrWhiteSpace(customerAddress.City))
            return ValidationResult.Fail("Morada - Localidade inválida ou vazia");

        if (string.IsNullOrWhiteSpace(customerAddress.PostalCode))
            return ValidationResult.Fail("Morada - Código Postal inválido ou vazio");

        // The country counts as given if either the Country object or just CountryId is set. An
        // address that carries only the id therefore passes.
        if (customerAddress.Country == null && customerAddress.CountryId == null)
            return ValidationResult.Fail("Morada - País inválido ou vazio");

        return ValidationResult.Success();
    }
}
