/*
 * Checks a production batch's dates, lot sequence number, batch code and packing center, and
 * returns the first failure.
 */
using Shared.Data.Entities;

namespace Shared.Common.Validators;

public class ProductionBatchValidator
{
    public ValidationResult Validate(ProductionBatch productionBatch)
    {
        // Both dates must fall between the year-2000 lower bound and two days after the current
        // UTC time. Example: at UTC noon, anything later than noon two days on fails.
        if (productionBatch.ProductionDate < new DateTime(2000, 1, 1)
            || productionBatch.ProductionDate > DateTime.UtcNow.AddDays(2))
            return ValidationResult.Fail("Batch: Data de produção inválida");

        if (productionBatch.StartDateTime < new DateTime(2000, 1, 1)
            || productionBatch.StartDateTime > DateTime.UtcNow.AddDays(2))
            return ValidationResult.Fail("Batch: Data de inicio inválida");

        // Lot sequence numbers must start at 1.
        if (productionBatch.LotSequenceNumber <= 0)
            return ValidationResult.Fail("Batch: Sequencia de Lot inválido");

        if (string.IsNullOrWhiteSpace(productionBatch.BatchCode))
            return ValidationResult.Fail("Batch: Codigo de Lot inválido");

        if (productionBatch.PackingCenterLocation == null)
            return ValidationResult.Fail("Batch: Centro de Classificação inválido ou vazio");

        return ValidationResult.Success();
    }
}
