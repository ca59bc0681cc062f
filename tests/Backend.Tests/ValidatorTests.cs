/*
 * Unit-tests DocumentValidator and LotValidator without a server or database, using in-memory
 * entities only. Each theory builds one known-good entity, applies a single change picked by the
 * variant name, validates it, and checks IsValid together with a fragment of the returned Reason.
 * Because every variant starts from a fresh valid object, a failing result can only come from the
 * one field that was changed. The purchased-lot theory also covers the validator overload that
 * takes an explicit ProductType.
 */
using Shared.Common.Validators;
using Shared.Data.Entities;
using Shared.Data.Enums;

namespace Backend.Tests;

public class ValidatorTests
{
    // An internal stock movement, finished, with one line fully allocated.
    private static Document ValidDocument()
    {
        // The same product instance goes on both the line and its allocation, and the allocation
        // reuses the header's origin and destination objects, so nothing in the baseline is
        // mismatched.
        var product = new Product { ProductType = new ProductType { Code = "rawegg" }, StockTrackingType = new StockTrackingType() };
        Location origin = new() { Name = "A" }, destination = new() { Name = "B" };
        return new Document
        {
            DocumentType = new DocumentType { Code = "GT", OperationTypeCode = OperationTypeCode.Internal, AffectsStock = true },
            Series = new Series(), DocumentStatus = new DocumentStatus { Code = "finished" }, Date = new DateTime(2024, 5, 17),
            OriginLocation = origin, DestinationLocation = destination,
            DocumentLines = [new DocumentLine
            {
                // Quantity 10 equals the single allocation's 10; this is the balance that the
                // allocations-differ-from-quantity variant breaks.
                DocumentLineType = DocumentLineType.Detail, Product = product, UOM = new UOM(), Quantity = 10,
                DocumentLineAllocations = [new() { Product = product, Quantity = 10, OriginLocation = origin, DestinationLocation = destination }],
            }],
        };
    }

    // A null reason means the variant must pass.
    [Theory]
    [InlineData("complete", null)]
    [InlineData("no-stock-no-locations", null)]
    [InlineData("open-with-empty-line", null)]
    [InlineData("text-line", null)]
    [InlineData("outgoing-without-customer", "Cliente")]
    [InlineData("incoming-without-supplier", "Fornecedor")]
    [InlineData("without-origin", "Origem")]
    [InlineData("external-without-driver", "Motorista")]
    [InlineData("ex-edi-customer-without-carrier", "Transportadora")]
    [InlineData("ec-delivery-before-date", "Data de Entrega")]
    [InlineData("finished-without-lines", "sem linhas")]
    [InlineData("line-without-product", "linhas sem produto")]
    [InlineData("allocations-differ-from-quantity", "não corresponde")]
    [InlineData("allocation-without-origin", "detalhes de linha com origem")]
    public void Document_validator_applies_header_line_and_allocation_rules(string variant, string? expectedReason)
    {
        // A fresh document per run; the variants change it in place through the type and line
        // references taken below.
        var document = ValidDocument();
        var type = document.DocumentType!;
        var line = document.DocumentLines![0];
        // "complete" matches no case and validates the untouched baseline.
        switch (variant)
        {
            case "no-stock-no-locations":
                // With AffectsStock false, the test expects a document with no origin or
                // destination to still pass.
                type.AffectsStock = false;
                document.OriginLocation = document.DestinationLocation = null;
                break;
            case "open-with-empty-line":
                // The test expects an open document to pass even with a zero-quantity line and no
                // allocations, checks that fail the finished baseline.
                document.DocumentStatus!.Code = "open";
                line.Quantity = 0;
                line.DocumentLineAllocations = null;
                break;
            // A text line with no product, UOM or quantity sits beside the detail line and is
            // expected to pass.
            case "text-line": document.DocumentLines.Add(new DocumentLine { DocumentLineType = DocumentLineType.Text }); break;
            case "outgoing-without-customer": type.OperationTypeCode = OperationTypeCode.Outgoing; break;
            case "incoming-without-supplier": type.OperationTypeCode = OperationTypeCode.Incoming; break;
            case "without-origin": document.OriginLocation = null; break;
            case "external-without-driver": type.OperationTypeCode = OperationTypeCode.External; break;
            case "ex-edi-customer-without-carrier":
                (type.Code, type.OperationTypeCode) = ("EX", OperationTypeCode.Outgoing);
                // Only the EX code with an outgoing operation and a customer that has a Gln is
                // expected to demand a carrier.
                document.Customer = new Customer { Gln = "5601234567890" };
                break;
            case "ec-delivery-before-date":
                type.Code = "EC";
                // The promised delivery date is one day before the document date, which is
                // expected to be rejected.
                document.PromisedDeliveryDate = document.Date.AddDays(-1);
                break;
            case "finished-without-lines": document.DocumentLines = []; break;
            case "line-without-product": line.Product = null; break;
            // The allocations now total 4 against a line quantity of 10, so they no longer match.
            case "allocations-differ-from-quantity": line.DocumentLineAllocations![0].Quantity = 4; break;
            case "allocation-without-origin": line.DocumentLineAllocations![0].OriginLocation = null; break;
        }

        var result = new DocumentValidator().Validate(document);

        // IsValid must be true exactly when the variant expects no reason.
        Assert.Equal(expectedReason is null, result.IsValid);
        Assert.Contains(expectedReason ?? "", result.Reason);
    }

    /// <summary>
    /// A production lot with every field the production rules check filled in, used as the baseline
    /// for the lot theory.
    /// </summary>
    private static Lot ValidProductionLot() => new()
    {
        LotType = new LotType { Code = "production" }, Series = new Series(),
        Product = new Product { ProductTypeId = ProductType.PackagedEggId }, Code = "L0001", EggProducerCode = "1PT1234",
        LayDate = new DateTime(2024, 5, 10), ProductionDate = new DateTime(2024, 5, 11), BestBeforeDate = new DateTime(2024, 6, 8),
    };

    [Theory]
    [InlineData("complete", null)]
    [InlineData("no-product-type", "Tipo de produto")]
    [InlineData("no-code", "Codigo inválido")]
    [InlineData("no-producer-code", "Código do produtor vazio")]
    [InlineData("bad-producer-code", "Código do produtor inválido")]
    [InlineData("no-production-date", "Data de produção")]
    public void Lot_validator_requires_code_producer_and_dates_on_production_lots(string variant, string? expectedReason)
    {
        var lot = ValidProductionLot();
        switch (variant)
        {
            case "no-product-type": lot.Product!.ProductTypeId = null; break;
            case "no-code": lot.Code = " "; break;
            case "no-producer-code": lot.EggProducerCode = null; break;
            // Only the leading character differs from the baseline "1PT1234", and that alone is
            // expected to make the code invalid.
            case "bad-producer-code": lot.EggProducerCode = "5PT1234"; break;
            case "no-production-date": lot.ProductionDate = null; break;
        }

        var result = new LotValidator().Validate(lot);

        Assert.Equal(expectedReason is null, result.IsValid);
        Assert.Contains(expectedReason ?? "", result.Reason);
    }

    // Purchased lots need producer code and dates only for raw or graded egg; an explicit
    // product type wins over the product's own type.
    [Theory]
    [InlineData("packaged", null, true)]
    [InlineData("raw", null, false)]
    [InlineData("packaged", "graded", false)]
    public void Purchased_lot_needs_producer_data_only_for_raw_or_graded_egg(string productType, string? passedType, bool expectedValid)
    {
        // Any code other than "raw" or "graded" maps to the packaged egg id.
        static Guid TypeId(string code) => code switch { "raw" => ProductType.RawEggId, "graded" => ProductType.GradedEggId, _ => ProductType.PackagedEggId };
        // The purchased lot has no code, producer code or dates, so it passes only when the
        // effective type does not need producer data.
        var lot = new Lot { LotType = new LotType { Code = "purchased" }, Series = new Series(), Product = new Product { ProductTypeId = TypeId(productType) } };

        // In the "packaged", "graded" case the product is packaged but the passed type is graded,
        // so graded rules apply and the bare lot fails.
        var result = new LotValidator().Validate(lot, passedType is null ? null : new ProductType { Id = TypeId(passedType) });

        Assert.Equal(expectedValid, result.IsValid);
    }
}
