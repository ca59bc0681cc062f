/*
 * Validates a product's name and required references, then type-specific rules for raw and
 * packaged eggs, then every supplier link through ProductSupplierValidator. Packaged-egg products
 * also run each packaging through ProductPackagingValidator. Checking stops at the first failure,
 * and that result is returned.
 */
using Shared.Data.Entities;

namespace Shared.Common.Validators;

public class ProductValidator
{
    private readonly ProductPackagingValidator _productPackagingValidator = new();
    private readonly ProductSupplierValidator _productSupplierValidator = new();

    public ValidationResult Validate(Product product)
    {
        if (string.IsNullOrWhiteSpace(product.Name))
            return ValidationResult.Fail("Nome inválido ou vazio");

        // ProductType is checked early because the egg rules below read its Code.
        if (product.ProductType == null)
            return ValidationResult.Fail("Tipo inválido ou vazio");

        if (product.UOM == null)
            return ValidationResult.Fail("Unidade inválida ou vazia");

        if (product.ActivityStatus == null)
            return ValidationResult.Fail("Estado inválido ou vazio");

        if (product.StockTrackingType == null)
            return ValidationResult.Fail("Controlo de Stock inválido ou vazio");

        // Raw eggs need a grade, a production system and a positive number of expiration days.
        if (product.ProductType.Code == "rawegg")
        {
            if (product.EggGrade == null)
                return ValidationResult.Fail("Categoria inválida ou vazia");

            if (product.EggProductionSystem == null)
                return ValidationResult.Fail("Modo de Produção inválido ou vazio");

            if (product.ExpirationDays <= 0)
                return ValidationResult.Fail("Dias de Validade inválido");
        }

        if (product.ProductType.Code == "packagedegg")
        {
            // Packaged eggs need at least one egg-size mapping. A null packaging list is treated
            // as empty, so a packaged egg with no packagings still passes.
            if (product.ProductEggSizeMappings == null || product.ProductEggSizeMappings.Count == 0)
                return ValidationResult.Fail("Tem que selecionar pelo menos um tamanho");

            foreach (ProductPackaging l in product.ProductPackagings ?? new())
            {
                ValidationResult resultLine = _productPackagingValidator.Validate(l);
                if (!resultLine.IsValid)
                    return resultLine;
            }
        }

        // Validar ProductSuppliers

        foreach (ProductSupplier l in product.ProductSuppliers ?? new())
        {
            // Supplier links are checked for every product type, and a null list yields no checks.
            ValidationResult resultLine = _productSupplierValidator.Validate(l);
            if (!resultLine.IsValid)
                return resultLine;
        }

        return ValidationResult.Success();
    }
}
