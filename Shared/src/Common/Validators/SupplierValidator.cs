/*
 * Requires a supplier to have a non-blank code, VAT number and name, checked in that order, with
 * each failure message prefixed by "Fornecedor".
 */
using Shared.Data.Entities;

namespace Shared.Common.Validators;

public class SupplierValidator
{
    public ValidationResult Validate(Supplier supplier)
    {
        if (string.IsNullOrWhiteSpace(supplier.Code))
            return ValidationResult.Fail("Fornecedor - Código inválido ou vazio");

        if (string.IsNullOrWhiteSpace(supplier.VatNumber))
            return ValidationResult.Fail("Fornecedor - Nº Contribuinte inválido ou vazio");

        if (string.IsNullOrWhiteSpace(supplier.Name))
            return ValidationResult.Fail("Fornecedor - Nome inválido ou vazio");

        return ValidationResult.Success();
    }
}
