/*
 * Validates a whole document in three stages: header, then lines, then packaging material
 * allocations. Validate runs them in that order and stops at the first failing stage. The later
 * stages rely on the header stage having confirmed that DocumentType and DocumentStatus are set.
 * Lines go through DocumentLineValidator and packaging allocations through
 * PackagingMaterialAllocationValidator, and each stage returns the first failure it meets.
 */
using Shared.Data.Entities;
using Shared.Data.ValueObjects;

namespace Shared.Common.Validators;

public class DocumentValidator
{
    private readonly DocumentLineValidator _documentLineValidator = new();
    private readonly PackagingMaterialAllocationValidator _packagingMaterialAllocationValidator = new();

    /// <summary>
    /// Type, series and status are checked first, because every later rule reads DocumentType or
    /// DocumentStatus.
    /// </summary>
    public ValidationResult ValidateHeader(Document document)
    {
        if (document.DocumentType == null)
            return ValidationResult.Fail("Tipo de documento inválido ou vazio");

        if (document.Series == null)
            return ValidationResult.Fail("Série inválida ou vazia");

        if (document.DocumentStatus == null)
            return ValidationResult.Fail("Estado inválido ou vazio");

        // Outgoing documents need a customer and incoming documents need a supplier, whether or
        // not the type affects stock.
        if (document.DocumentType.OperationType == OperationType.Outgoing && document.Customer == null)
            return ValidationResult.Fail("Cliente inválido ou vazio");

        if (document.DocumentType.OperationType == OperationType.Incoming && document.Supplier == null)
            return ValidationResult.Fail("Fornecedor inválido ou vazio");

        // Location rules apply only to stock-affecting types. Unlike the allocation rules,
        // Production here requires both an origin and a destination.
        if (document.DocumentType.AffectsStock)
        {
            if (document.DocumentType.OperationType == OperationType.Hatchery
            || document.DocumentType.OperationType == OperationType.Outgoing
            || document.DocumentType.OperationType == OperationType.Internal
            || document.DocumentType.OperationType == OperationType.External
            || document.DocumentType.OperationType == OperationType.Production)
            {
                if (document.OriginLocation == null)
                    return ValidationResult.Fail("Origem inválida ou vazia");
            }

            if (document.DocumentType.OperationType == OperationType.Hatchery
            || document.DocumentType.OperationType == OperationType.Incoming
            || document.DocumentType.OperationType == OperationType.Internal
            || document.DocumentType.OperationType == OperationType.External
            || document.DocumentType.OperationType == OperationType.Production)
            {
                if (document.DestinationLocation == null)
                    return ValidationResult.Fail("Destino inválido ou vazio");
            }
        }
        if (document.DocumentType.Code == "EX")
        {
            // A carrier is needed only when the customer has a non-blank Gln. With no customer,
            // the null-conditional gives null and the check passes.
            if (!string.IsNullOrWhiteSpace(document.Customer?.Gln) && document.Carrier == null)
                return ValidationResult.Fail("Transportadora inválida ou vazia (Cliente EDI)");
        }
        // External operations need both a driver and a vehicle, regardless of stock effect.
        if (document.DocumentType.OperationType == OperationType.External)
        {
            if (document.Driver == null)
                return ValidationResult.Fail("Motorista inválido ou vazio");
            if (document.Vehicle == null)
                return ValidationResult.Fail("Viatura inválida ou vazia");
        }

        if (document.DocumentType.OperationType == OperationType.Production)
        {
            if (document.EggGrader == null)
                return ValidationResult.Fail("Classificadora inválida ou vazia");
            if (document.Product == null)
                return ValidationResult.Fail("Produto inválido ou vazio");
            if (document.BOM == null)
                return ValidationResult.Fail("Ficha técnica inválida ou vazia");
            if (document.ProductPackaging == null)
                return ValidationResult.Fail("Embalagem inválida ou vazia");
            // A null list of production batches is treated as empty and fails.
            if ((document.DocumentProductionBatches ?? new()).Count == 0)
                return ValidationResult.Fail("Sem lotes de produção");
        }

        if (document.DocumentType.Code == "EC"
            && new string[] { "confirmed", "finished" }.Contains(document.DocumentStatus.Code))
        {
            // Only calendar days are compared. Example: a document dated day 10 passes with a
            // delivery at any time on day 10, and fails with day 9.
            if (!document.PromisedDeliveryDate.HasValue || document.PromisedDeliveryDate.Value.Date < document.Date.Date)
                return ValidationResult.Fail("Data de Entrega inválida ou vazia");
        }

        return ValidationResult.Success();
    }

    /// <summary>
    /// This method expects non-null DocumentType and DocumentStatus, which Validate ensures by
    /// running ValidateHeader first.
    /// </summary>
    public ValidationResult ValidateLines(Document document)
    {
        // Finished documents must have at least one line, except production orders ("OP").
        if (document.DocumentType.Code != "OP" && document.DocumentStatus.Code == "finished")
        {
            if (document.DocumentLines == null || document.DocumentLines.Count() == 0)
                return ValidationResult.Fail($"Documento sem linhas!");
        }

        foreach (DocumentLine l in document.DocumentLines ?? new())
        {
            ValidationResult resultLine = _documentLineValidator.Validate(l, document.DocumentType, document.DocumentStatus);
            if (!resultLine.IsValid)
                return resultLine;
        }

        // A finished document, including a production order, must move a nonzero total across all
        // line allocations. Null line or allocation lists count as empty. Example: allocations of
        // 3 and -3 sum to 0 and fail.
        if (document.DocumentStatus.Code == "finished")
        {
            decimal totDocLineAllocations = (document.DocumentLines ?? new()).SelectMany(dl => dl.DocumentLineAllocations ?? new()).Sum(dla => dla.Quantity);
            if (totDocLineAllocations == 0)
                return ValidationResult.Fail("Para fechar o documento tem que haver algo a movimentar");
        }

        return ValidationResult.Success();
    }

    public ValidationResult ValidatePackagingMaterialAllocations(Document document)
    {
        // A document with no packaging allocations passes this stage.
        if (document.PackagingMaterialAllocations == null || document.PackagingMaterialAllocations.Count() == 0)
            return ValidationResult.Success();

        foreach (PackagingMaterialAllocation l in document.PackagingMaterialAllocations)
        {
            ValidationResult resultLine = _packagingMaterialAllocationValidator.Validate(l, document.DocumentType);
            if (!resultLine.IsValid)
                return resultLine;
        }

        return ValidationResult.Success();
    }

    public ValidationResult Validate(Document document)
    {
        // The header runs first so that the later stages can read the document type and status
        // without null checks.
        ValidationResult resultHeader = ValidateHeader(document);
        if (!resultHeader.IsValid)
            return resultHeader;

        ValidationResult resultLines = ValidateLines(document);
        if (!resultLines.IsValid)
            return resultLines;

        ValidationResult resultPackagingMaterialAllocation = ValidatePackagingMaterialAllocations(document);
        if (!resultPackagingMaterialAllocation.IsValid)
            return resultPackagingMaterialAllocation;

        return ValidationResult.Success();
    }
}
