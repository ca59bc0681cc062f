/*
 * Validates one document line in the context of its document type and status, then passes each
 * allocation to DocumentLineAllocationValidator. For document types that affect stock, it requires
 * a positive quantity once the document has left the open, draft and canceled states. It also
 * requires the line quantity to equal the sum of its allocations. The result of the first failing
 * check is returned.
 */
using Shared.Data.Entities;
using Shared.Data.Enums;

namespace Shared.Common.Validators;

public class DocumentLineValidator
{
    private readonly DocumentLineAllocationValidator _documentLineAllocationValidator = new();

    public ValidationResult Validate(DocumentLine documentLine, DocumentType documentType, DocumentStatus documentStatus)
    {
        // A null allocation list is treated as empty. That empty list then sums to 0 below and
        // yields no allocation checks.
        List<DocumentLineAllocation> allocations = documentLine.DocumentLineAllocations ?? new();

        // Info and egg-input lines (whose products are on their allocations) skip the product
        // checks but still go through the stock and allocation checks;
        // Text lines succeed here with nothing further checked.
        if (documentLine.DocumentLineType != DocumentLineType.Info && documentLine.DocumentLineType != DocumentLineType.EggInputComponent)
        {
            if (documentLine.DocumentLineType == DocumentLineType.Text)
                return ValidationResult.Success();

            if (documentLine.Product == null)
                return ValidationResult.Fail("Existem linhas sem produto");

            if (documentLine.UOM == null)
                return ValidationResult.Fail("Existem linhas sem unidade");

            if (documentLine.Product.ProductType == null)
                return ValidationResult.Fail("Existem linhas com produto sem tipo");

            // ProductType is non-null here from the check above. Packaged-egg lines must name a
            // packaging.
            if (documentLine.Product.ProductType.Code == "packagedegg" && documentLine.ProductPackaging == null)
                return ValidationResult.Fail("Existem linhas com produto do tipo Ovo Embalado sem Embalagem");
        }

        if (documentType.AffectsStock)
        {
            // Open, draft and canceled documents skip the positive-quantity rule, and so does a
            // production order ("OP") that is in progress.
            if (documentStatus.Code != "open"
                && documentStatus.Code != "draft"
                && documentStatus.Code != "canceled")
            {
                if (documentType.Code == "OP"
                    && documentStatus.Code == "in_progress")
                {
                    // não precisa de quantity
                }
                else
                {
                    if (documentLine.Quantity <= 0)
                        return ValidationResult.Fail("Existem linhas sem quantidade");
                }
            }

            // The sum must match in every status, draft included, whenever the type affects stock.
            // Example: a line of 12 with allocations of 5 and 7 passes, while 5 and 6 fails.
            decimal totAllocations = allocations.Sum(x => x.Quantity);

            if (documentLine.Quantity != totAllocations)
            {
                // Writes the mismatching line's id and totals to standard output before failing.
                Console.WriteLine($"Linha: {documentLine.Id}, Quantidade: {documentLine.Quantity}, Alocações: {totAllocations}");
                return ValidationResult.Fail("A quantidade da linha não corresponde à soma das alocações");
            }
        }

        // Allocations are validated even when the document type does not affect stock.
        foreach (DocumentLineAllocation a in allocations)
        {
            ValidationResult resultAllocation = _documentLineAllocationValidator.Validate(a, documentType);
            if (!resultAllocation.IsValid)
                return resultAllocation;
        }

        return ValidationResult.Success();
    }
}
