/*
 * Checks one stock allocation of a document line against its document type. The product must have
 * a tracking type and a product type. Origin and destination locations are required depending on
 * the operation type. Production orders ("OP") also need a batch and, for lot-tracked products, a
 * lot that passes LotValidator with the product's type. The result of the first failing check is
 * returned.
 */
using Shared.Data.Entities;
using Shared.Data.ValueObjects;

namespace Shared.Common.Validators;

public class DocumentLineAllocationValidator
{
    private readonly EggProducerCodeValidator _eggProducerCodeValidator = new();
    private readonly LotValidator _lotValidator = new();

    public ValidationResult Validate(DocumentLineAllocation documentLineAllocation, DocumentType documentType)
    {
        OperationType operationType = documentType.OperationType;

        if (documentLineAllocation.Product == null)
            return ValidationResult.Fail("Existem detalhes de linha sem produto");

        if (documentLineAllocation.Product.StockTrackingType == null)
            return ValidationResult.Fail("Existem detalhes de linha com produto sem tipo de rastreabilitdade");

        if (documentLineAllocation.Product.ProductType == null)
            return ValidationResult.Fail("Existem detalhes de linha com produto sem tipo de produto");

        if (documentLineAllocation.Product.ProductType == null)
            return ValidationResult.Fail("Existem detalhes de linha com produto sem tipo de produto");

        // These four operation types require an origin. Incoming does not, and Production appears
        // in neither list, so its allocations need no location here.
        if (operationType == OperationType.Hatchery
            || operationType == OperationType.Outgoing
            || operationType == OperationType.Internal
            || operationType == OperationType.External)
        {
            if (documentLineAllocation.OriginLocation == null)
                return ValidationResult.Fail("Existem detalhes de linha com origem inválida ou vazia");
        }

        // These four operation types require a destination. Outgoing needs only the origin above.
        if (operationType == OperationType.Hatchery
            || operationType == OperationType.Incoming
            || operationType == OperationType.Internal
            || operationType == OperationType.External)
        {
            if (documentLineAllocation.DestinationLocation == null)
                return ValidationResult.Fail("Existem detalhes de linha com destino inválido ou vazio");
        }

        // Ordens de Producão
        if (documentType.Code == "OP")
        {
            if (documentLineAllocation.ProductionBatch == null)
                return ValidationResult.Fail("Existem detalhes de linha sem Batch");

            // StockTrackingType is known to be non-null from the earlier check. Only products
            // whose tracking code is "lot" need a lot here.
            if (documentLineAllocation.Product.StockTrackingType.Code == "lot")
            {
                if (documentLineAllocation.Lot == null)
                    return ValidationResult.Fail("Existem detalhes de linha sem Lote");

                // The product's own type is passed, so LotValidator uses its Id instead of the lot
                // product's ProductTypeId.
                var validationResult = _lotValidator.Validate(documentLineAllocation.Lot, documentLineAllocation.Product.ProductType);
                if (!validationResult.IsValid)
                    return validationResult;
            }
        }

        return ValidationResult.Success();
    }
}
