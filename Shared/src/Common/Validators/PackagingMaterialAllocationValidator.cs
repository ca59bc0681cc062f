/*
 * Validates one packaging material allocation. The product must have a tracking type and a product
 * type, and a movement type and an origin are required. Three movement types also need a
 * destination. Lot-tracked products need a lot with a non-blank code. The result of the first
 * failing check is returned.
 */
using Data.Entities.Enums;
using Shared.Data.Entities;
using Shared.Data.ValueObjects;

namespace Shared.Common.Validators;

public class PackagingMaterialAllocationValidator
{
    public ValidationResult Validate(PackagingMaterialAllocation packagingMaterialAllocation, DocumentType documentType)
    {
        OperationType operationType = documentType.OperationType;

        if (packagingMaterialAllocation.Product == null)
            return ValidationResult.Fail("Existem detalhes de embalamento sem produto");

        if (packagingMaterialAllocation.Product.StockTrackingType == null)
            return ValidationResult.Fail("Existem detalhes de embalamento com produto sem tipo de rastreabilitdade");

        if (packagingMaterialAllocation.Product.ProductType == null)
            return ValidationResult.Fail("Existem detalhes de embalamento com produto sem tipo de produto");

        if (packagingMaterialAllocation.Product.ProductType == null)
            return ValidationResult.Fail("Existem detalhes de embalamento com produto sem tipo de produto");

        if (packagingMaterialAllocation.StockMovementType == null)
            return ValidationResult.Fail("Existem detalhes de embalamento sem tipo de movimento");

        // An origin is required for every movement type, unlike the destination below.
        if (packagingMaterialAllocation.OriginLocation == null)
            return ValidationResult.Fail("Existem detalhes de embalamento com origem inválida ou vazia");

        // Only these three movement types need a destination.
        if (packagingMaterialAllocation.StockMovementType == StockMovementType.TransferFromAB
            || packagingMaterialAllocation.StockMovementType == StockMovementType.Adjustment
            || packagingMaterialAllocation.StockMovementType == StockMovementType.TransferToAC)
        {
            if (packagingMaterialAllocation.DestinationLocation == null)
                return ValidationResult.Fail("Existem detalhes de embalamento com destino inválido ou vazio");
        }

        // StockTrackingType is non-null from the earlier check. A lot whose code is blank counts
        // as missing.
        if (packagingMaterialAllocation.Product.StockTrackingType.Code == "lot")
        {
            if (packagingMaterialAllocation.Lot == null || string.IsNullOrWhiteSpace(packagingMaterialAllocation.Lot.Code))
                return ValidationResult.Fail("Existem detalhes de embalamento sem Lote atribuido");
        }

        return ValidationResult.Success();
    }
}
