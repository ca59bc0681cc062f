/*
 * Validates a lot's type, series and product. For lot types that carry egg data, it also checks
 * the producer code and the required dates. The product type comes from the optional argument when
 * one is given, otherwise from the lot's product.
 */
using Shared.Data.Entities;

namespace Shared.Common.Validators;

public class LotValidator
{
    private readonly EggProducerCodeValidator _eggProducerCodeValidator = new();

    public ValidationResult Validate(Lot lot, ProductType? productType = null)
    {
        if (lot.LotType == null)
            return ValidationResult.Fail("Lote - Tipo de lote inválido ou vazio");

        if (lot.Series == null)
            return ValidationResult.Fail("Lote - Série inválida ou vazia");

        if (lot.Product == null)
            return ValidationResult.Fail("Lote - Produto inválido ou vazio");

        // A passed productType takes priority over the lot product's ProductTypeId. The result is
        // null only when both are missing.
        Guid? productTypeId = productType?.Id ?? lot.Product.ProductTypeId;
        if (productTypeId == null)
            return ValidationResult.Fail("Lote - Tipo de produto inválido ou vazio");

        // Only production lots need a non-blank code.
        if (lot.LotType.Code == "production" && string.IsNullOrWhiteSpace(lot.Code))
            return ValidationResult.Fail("Lote - Codigo inválido ou vazio");

        // Hatchery and production lots always need egg data. Purchased lots need it only when the
        // product type id matches ProductType's graded-egg or raw-egg id.
        if (lot.LotType.Code == "hatchery"
            || lot.LotType.Code == "production"
            || (lot.LotType.Code == "purchased" &&
                (productTypeId == ProductType.GradedEggId || productTypeId == ProductType.RawEggId)))
        {
            // An empty code is reported separately before EggProducerCodeValidator checks the
            // format.
            if (string.IsNullOrEmpty(lot.EggProducerCode))
                return ValidationResult.Fail("Lote - Código do produtor vazio");

            if (!_eggProducerCodeValidator.Validate(lot.EggProducerCode))
                return ValidationResult.Fail("Lote - Código do produtor inválido");

            if (!lot.BestBeforeDate.HasValue)
                return ValidationResult.Fail("Lote - Data de validade inválida ou vazia");

            if (!lot.LayDate.HasValue)
                return ValidationResult.Fail("Lote - Data de postura inválida ou vazia");

            // Only production lots also need a production date.
            if (lot.LotType.Code == "production")
            {
                if (!lot.ProductionDate.HasValue)
                    return ValidationResult.Fail("Lote - Data de produção inválida ou vazia");
            }
        }

        return ValidationResult.Success();
    }
}
