/*
 * Checks a product packaging in order: a name, a positive quantity, a GTIN that GtinUtil accepts,
 * and at least one packaging material line.
 */
using Shared.Util;
using Shared.Data.Entities;

namespace Shared.Common.Validators;

public class ProductPackagingValidator
{
    public ValidationResult Validate(ProductPackaging productPackaging)
    {
        if (string.IsNullOrWhiteSpace(productPackaging.Name))
            return ValidationResult.Fail("Nome inválido ou vazio");

        if (productPackaging.Quantity <= 0)
            return ValidationResult.Fail("Quantidade inválida ou vazia");

        // The GTIN is always passed to GtinUtil.Validate, even when blank, unlike in
        // ProductSupplierValidator.
        if (!GtinUtil.Validate(productPackaging.GTIN))
            return ValidationResult.Fail("GTIN inválido: " + productPackaging.GTIN);

        if ((productPackaging.ProductPackagingLines?.Count ?? 0) == 0)
            return ValidationResult.Fail("Sem Materiais de Embalamento");

        return ValidationResult.Success();
    }
}
