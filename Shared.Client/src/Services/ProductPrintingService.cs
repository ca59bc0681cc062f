/*
 * Prints labels for a list of products. It queries the products by their ids through a product
 * filter, loads the report file with its content, and passes the products and company data to a
 * report manager from the service locator.
 */
using Shared.Data.Entities;
using Shared.DI.Infrastructure;
using Shared.Data.Filters;
using Shared.Interfaces;
using System.Collections;
using Reporting.Interfaces;


namespace Shared.Client.Services;

public class ProductPrintingService
{
    private readonly ICompanyService _companyService;
    private readonly IProductService _productService;
    private readonly IReportFileService _reportFileService;

    public ProductPrintingService(ICompanyService companyService,
        IProductService productService, IReportFileService reportFileService)
    {
        _companyService = companyService;
        _productService = productService;
        _reportFileService = reportFileService;
    }

    public async Task PrintLabels(List<Guid> productIds, string printer, string reportId, int numCopies)
    {
        var filter = new ProductFilter
        {
            Ids = productIds
        };
        // The product query runs before the report lookup, so an unknown report id throws only
        // after the products have been fetched.
        var productsToPrint = await _productService.GetAllAsync(filter, null);

        var reportFile = await _reportFileService.FindByIdAsync(reportId, includeContent: true);

        if (reportFile == null)
        {
            throw new Exception($"Relatório {reportId} não encontrado");
        }

        var reportManager = ServiceLocator.GetRequiredService<IReportManager>();

        var companyData = await _companyService.GetAsync();

        // Each returned product becomes one row of "ProductLabels", next to the one-row "Company"
        // source.
        var data = new Dictionary<string, IEnumerable>
        {
            { "Company", new[] { companyData } },
            { "ProductLabels", productsToPrint!.ToArray() },
        };

        await reportManager.Print(reportFile, printer, numCopies, data);
    }
}
