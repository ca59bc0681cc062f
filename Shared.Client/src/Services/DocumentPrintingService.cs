/*
 * Prints documents and labels by gathering named data sources and handing them, with a report file
 * loaded together with its content, to a report manager taken from the service locator. Each
 * public method puts a one-row "Company" source from the company service into the data, and passes
 * the printer and copy count straight through. Document printing and pallet-label printing both
 * load the document through FindDocument.
 */
using Shared.Data.Entities;
using Shared.DI.Infrastructure;
using Shared.Common.Models;
using Shared.Interfaces;
using System.Collections;
using Reporting.Interfaces;
using Shared.QR;
using Shared.Common.Dtos;

namespace Shared.Client.Services;

public class DocumentPrintingService
{
    private readonly ICompanyService _companyService;
    private readonly IDocumentService _documentService;
    private readonly IReportFileService _reportFileService;

    public DocumentPrintingService(ICompanyService companyService,
        IDocumentService documentService, IReportFileService reportFileService)
    {
        _companyService = companyService;
        _documentService = documentService;
        _reportFileService = reportFileService;
    }

    /// <summary>
    /// Callers treat a null result as a missing document and throw.
    /// </summary>
    private async Task<Document?> FindDocument(Guid documentId)
    {
        // Dotted paths follow relations from the document. For example,
        // "DocumentLines.DocumentLineAllocations.Lot" asks for the lot of every allocation on
        // every line, which the pallet labels read.
        string[] includes = new[] {
                "DocumentType",
                "OriginLocation",
                "OriginLocation.Parent",
                "DestinationLocation",
                "Driver",
                "Vehicle",
                "DocumentLines",
                "DocumentLines.Product",
                "DocumentLines.UOM",
                "DocumentLines.Product",
                "DocumentLines.Product.EggProductionSystem",
                "DocumentLines.Product.EggGrade",
                "DocumentLines.DocumentLineAllocations",
                "DocumentLines.DocumentLineAllocations.DestinationHandlingUnit",
                "DocumentLines.DocumentLineAllocations.Product",
                "DocumentLines.DocumentLineAllocations.Lot",
                "DocumentLines.DocumentLineAllocations.UOM"
            };
        await _documentService.FindByIdAsync(documentId, includes);
        return await _documentService.FindByIdAsync(documentId, includes);
    }

    /// <summary>
    /// Prints one document through the chosen report. When printQR is set, the document's QR code
    /// parts are added as an extra data source.
    /// </summary>
    public async Task PrintDocument(Guid documentId, string printer, string reportId, int numCopies, bool printQR = false)
    {
        var documentToPrint = await FindDocument(documentId);

        if (documentToPrint == null)
        {
            throw new Exception("Documento não encontrado");
        }

        // A missing report is checked only after the document, so when both are missing the
        // document error is thrown.
        var reportFile = await _reportFileService.FindByIdAsync(reportId, includeContent: true);

        if (reportFile == null)
        {
            throw new Exception($"Relatório {reportId} não encontrado");
        }

        // The report manager is resolved only after both lookups succeed.
        var reportManager = ServiceLocator.GetRequiredService<IReportManager>();

        var companyData = await _companyService.GetAsync();

        // Starts empty so the "QRCodes" source still exists, with no rows, when printQR is false.
        var qrParts = new QRCodePart[] { };

        if (printQR)
        {
            var qrCodeService = new DocumentQRService();

            // This is a separate fetch that includes only DocumentLines, because the QR serializer
            // takes this result and not the document loaded above.
            var referenceDocument = await _documentService.GetDocumentWithRelatedList(documentId, includes: new string[] { nameof(Document.DocumentLines) });

            var qrCode = qrCodeService.SerializeDocuments(referenceDocument);

            // Each part of the serialized code becomes one row of the "QRCodes" source.
            qrParts = qrCode.GetParts().ToArray();
        }

        // Every value must be an IEnumerable, so single objects are wrapped in one-element arrays.
        var data = new Dictionary<string, IEnumerable>
        {
            { "Company", new[] { companyData } },
            { "Document", new[] { new DocumentModel(documentToPrint) } },
            { "QRCodes", qrParts },
        };

        await reportManager.Print(reportFile, printer, numCopies, data);
    }

    /// <summary>
    /// Makes one label per allocation that has a destination handling unit. For example, take a
    /// document with two lines: the first has three allocations, two of them with a handling unit,
    /// and the second has null allocations. That document yields two labels.
    /// </summary>
    public async Task PrintPalletLabels(Guid documentId, string printer, string reportId, int numCopies)
    {
        var documentToPrint = await FindDocument(documentId);

        if (documentToPrint == null)
        {
            throw new Exception("Documento não encontrado");
        }

        var reportFile = await _reportFileService.FindByIdAsync(reportId, includeContent: true);

        if (reportFile == null)
        {
            throw new Exception($"Relatório {reportId} não encontrado");
        }

        var pallets = new List<PalletLabelDto>();

        // Null line or allocation collections are treated as empty.
        foreach (var documentLine in documentToPrint.DocumentLines ?? new List<DocumentLine>())
        {
            foreach (var allocation in documentLine.DocumentLineAllocations ?? new List<DocumentLineAllocation>())
            {
                if (allocation.DestinationHandlingUnit != null)
                {
                    var hu = allocation.DestinationHandlingUnit;

                    // Document fields repeat on every label. A missing lot leaves LayDate and
                    // EggProducerCode null, and a missing product gives an empty name.
                    var label = new PalletLabelDto
                    {
                        LabelCode = hu.LabelCode,
                        DocumentBarcode = documentToPrint.Barcode,
                        OriginLocationName = documentToPrint.OriginLocationName,
                        DestinationLocationName = documentToPrint.DestinationLocationName,
                        LayDate = allocation.Lot?.LayDate,
                        EggProducerCode = allocation.Lot?.EggProducerCode,
                        ProductName = allocation.Product?.Name ?? string.Empty,
                        Quantity = allocation.Quantity,
                        UOMAbbreviation = allocation.UOMAbbreviation
                    };

                    pallets.Add(label);
                }
            }
        }

        // With no labels, the method returns quietly without printing. An unknown report id has
        // already thrown above.
        if (!pallets.Any())
            return;

        var reportManager = ServiceLocator.GetRequiredService<IReportManager>();

        var companyData = await _companyService.GetAsync();

        var data = new Dictionary<string, IEnumerable>
        {
            { "Company", new[] { companyData } },
            { "PalletLabel", pallets },
        };

        await reportManager.Print(reportFile, printer, numCopies, data);
    }

    /// <summary>
    /// Uses data supplied by the caller, with no document lookup; the DTO becomes the single row of
    /// "PackagingLabel".
    /// </summary>
    public async Task PrintPackagingLabel(PackagingLabelDto packagingLabel, string printer, string reportId, int numCopies)
    {
        var reportFile = await _reportFileService.FindByIdAsync(reportId, includeContent: true);

        if (reportFile == null)
        {
            throw new Exception($"Relatório {reportId} não encontrado");
        }

        var reportManager = ServiceLocator.GetRequiredService<IReportManager>();

        var companyData = await _companyService.GetAsync();

        var data = new Dictionary<string, IEnumerable>
        {
            { "Company", new[] { companyData } },
            { "PackagingLabel", new[] { packagingLabel } },
        };

        await reportManager.Print(reportFile, printer, numCopies, data);
    }
}
