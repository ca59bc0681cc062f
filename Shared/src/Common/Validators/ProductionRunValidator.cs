/*
 * Validates a production run's date, grader, locations and status. It then requires at least one
 * batch and checks each batch with ProductionBatchValidator, returning the first failure.
 */
using Shared.Data.Entities;

namespace Shared.Common.Validators;

public class ProductionRunValidator
{
    private readonly ProductionBatchValidator _productionBatchValidator = new();

    public ValidationResult Validate(ProductionRun productionRun)
    {
        // This uses the same window as batch dates: from the year-2000 bound up to two days after
        // the current UTC time.
        if (productionRun.Date < new DateTime(2000, 1, 1)
            || productionRun.Date > DateTime.UtcNow.AddDays(2))
            return ValidationResult.Fail("Data inválida");

        if (productionRun.EggGrader == null)
            return ValidationResult.Fail("Classificadora inválida ou vazia");

        if (productionRun.PackingCenterLocation == null)
            return ValidationResult.Fail("Centro de Classificação inválido ou vazio");

        if (productionRun.OriginLocation == null)
            return ValidationResult.Fail("Armazem Componentes inválido ou vazio");

        if (productionRun.DestinationLocation == null)
            return ValidationResult.Fail("Armazem Produto Acabado inválido ou vazio");

        if (productionRun.ProductionRunStatus == null)
            return ValidationResult.Fail("Estado inválido ou vazio");

        // A null batch list is treated as empty and fails the count check below.
        List<ProductionBatch> productionBatches = productionRun.ProductionBatches ?? new();

        if (productionBatches.Count() == 0)
            return ValidationResult.Fail("Sem Batches de produção");

        foreach (ProductionBatch l in productionBatches)
        {
            ValidationResult resultLine = _productionBatchValidator.Validate(l);
            if (!resultLine.IsValid)
                return resultLine;
        }

        return ValidationResult.Success();
    }
}
