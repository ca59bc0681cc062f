/*
 * Requires a supplier id on a product-supplier link, and checks its GTIN only when one is given.
 */
using Shared.Util;
using Shared.Data.Entities;

namespace Shared.Common.Validators;

public class ProductSupplierValidator
{
    public ValidationResult Validate(ProductSupplier productSupplier)
    {
        if (productSupplier.SupplierId == null)
            return ValidationResult.Fail("Fornecedor inválido ou vazio");

        // A blank GTIN is allowed. A non-blank one must pass GtinUtil.
        if (!string.IsNullOrWhiteSpace(productSupplier.GTIN) && !GtinUtil.Validate(productSupplier.GTIN))
            return ValidationResult.Fail("Fornecedor - GTIN inválido: " + productSupplier.GTIN);

        return ValidationResult.Success();
    }
}
