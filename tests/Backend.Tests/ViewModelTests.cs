/*
 * Runs Shared.Client view models against the live TestServer through one connected ApiClient per
 * test. CreateWorldAsync must come first: it connects, points ServiceLocator at Api services bound
 * to that client, and adds a series and product under a per-test tag so tests sharing the server's
 * database do not see each other's rows. Each test then saves documents through the Api services,
 * builds a view model, waits for it to load, and checks what it lists or hands back.
 */
using Microsoft.Extensions.DependencyInjection;
using Reporting.Interfaces;
using Shared.Client.Interfaces;
using Shared.Client.Network;
using Shared.Client.Services;
using Shared.Client.ViewModels;
using Shared.Data.Entities;
using Shared.Data.Enums;
using Shared.DI.Infrastructure;
using Shared.Events.Interfaces;
using Shared.Events.Services;
using Shared.Interfaces;

namespace Backend.Tests;

/// <summary>
/// Shared.Client's view models on the real Api*Service classes against the running server.
/// They take their services from the process-wide ServiceLocator, so they run alone with the printing tests.
/// </summary>
[Collection(nameof(PrintingTests))]
public sealed class ViewModelTests(TestServer server) : IClassFixture<TestServer>
{
    private static readonly Guid NoStockTrackingId = new("b850ab42-e99c-4a5b-b5a5-6b9d330d085b");
    private static readonly Guid PalletTypeId = new("b32d37aa-86d2-49ca-a233-bccd26b950b0");

    /// <summary>A connected client whose services the view models find in ServiceLocator; a new series and product.</summary>
    private async Task<(ApiClient Api, EntityEventStore Events, Series Series, Product Product)> CreateWorldAsync(string tag)
    {
        var (api, events) = await server.ConnectAsync();
        // Replaces the provider that ConnectAsync set under its lock; by then the client already
        // holds its hub client, so only the view models' services change here.
        ServiceLocator.ServiceProvider = new ServiceCollection().AddSingleton<IApiClient>(api).AddSingleton<IEntityEventStore>(events)
            .AddSingleton<IDocumentService, ApiDocumentService>().AddSingleton<IDocumentLineService, ApiDocumentLineService>()
            .AddSingleton<IDocumentTypeService, ApiDocumentTypeService>().AddSingleton<ICustomerService, ApiCustomerService>()
            .AddSingleton<ISeriesService, ApiSeriesService>().AddSingleton<ICompanyService, ApiCompanyService>()
            .AddSingleton<IReportFileService, ApiReportFileService>().AddSingleton<DocumentPrintingService>().BuildServiceProvider();
        var series = (await new ApiSeriesService(api, events).AddAsync(new Series { Code = tag, Name = tag, Active = true }))!;
        var products = new ApiProductService(api, events);
        // The product's type, unit, status and the no-tracking stock type are all fixed ids; only
        // Reference and Name carry the tag.
        await products.AddAsync(new Product { Reference = tag, Name = $"{tag} eggs", ProductTypeId = ProductType.RawEggId,
            UOMId = UOM.BaseUnitId, ActivityStatusId = ActivityStatus.ActiveId, StockTrackingTypeId = NoStockTrackingId });
        // Reread by reference with ProductType, UOM and StockTrackingType requested, so later
        // lines can pass product.UOM.
        return (api, events, series, (await products.FindByReferenceAsync(tag, ["ProductType", "UOM", "StockTrackingType"]))!);
    }

    [Fact]
    public async Task ReprintViewModels_ListEachDocumentAndPalletOnce()
    {
        var (api, events, series, product) = await CreateWorldAsync("vm-reprint");
        var warehouse = (await new ApiLocationService(api, events).AddAsync(new Location { Code = "vm-WH", Name = "vm warehouse",
            TypeId = LocationType.WarehouseId, ParentId = Location.ProductionId, Active = true }))!;
        var ms = (await new ApiDocumentTypeService(api).GetAllAsync()).Single(t => t.Id == DocumentType.MSId);
        var open = await new ApiDocumentStatusService(api).FindByCodeAsync("open");
        Location production = new() { Id = Location.ProductionId };
        // Each allocation moves 10 units from production to the warehouse onto a fresh pallet
        // handling unit.
        DocumentLineAllocation Pallet() => new() { Product = product, UOM = product.UOM, Quantity = 10, OriginLocation = production,
            DestinationLocation = warehouse, DestinationHandlingUnit = new HandlingUnit { HandlingUnitTypeId = PalletTypeId } };
        // Two MS documents, each one line of 30 split into three 10-unit pallets, give the
        // expected 2 documents and 2 × 3 = 6 handling units.
        for (var i = 0; i < 2; i++)
            await new ApiDocumentService(api, events).SaveDocumentAsync(new Document { DocumentType = ms, DocumentStatus = open, Series = series,
                Date = DateTime.Today, OriginLocation = production, DestinationLocation = warehouse,
                DocumentLines = [new DocumentLine { DocumentLineType = DocumentLineType.Detail, Product = product, UOM = product.UOM, Quantity = 30,
                    DocumentLineAllocations = [Pallet(), Pallet(), Pallet()] }] });

        var documents = new ReprintDocumentViewModel(ms, "printer", "report", [warehouse], warehouse);
        var labels = new ReprintLabelsViewModel(ms, "printer", "report", [warehouse], warehouse);
        // Polls every 100 ms for up to 20 s until both view models have loaded at least the
        // expected rows.
        for (var deadline = DateTime.UtcNow.AddSeconds(20); (documents.Documents.Count < 2 || labels.HandlingUnits.Count < 6) && DateTime.UtcNow < deadline;)
            await Task.Delay(100);
        await Task.Delay(500); // a second refresh would add its rows right after the first
        // Exact counts, not minimums, so rows added twice by a repeated refresh fail the test.
        Assert.Equal((2, 6), (documents.Documents.Count, labels.HandlingUnits.Count));
    }

    [Fact]
    public async Task SearchOpenShippings_ListsTheChosenCustomersOpenExsOfTheChosenSeries()
    {
        var (api, events, series, _) = await CreateWorldAsync("vm-ex");
        var customers = new ApiCustomerService(api, events);
        var shop = (await customers.AddAsync(new Customer { Code = "vm-ex-C", Name = "vm ex shop" }))!;
        var other = (await customers.AddAsync(new Customer { Code = "vm-ex-O", Name = "vm ex other" }))!;
        var ex = (await new ApiDocumentTypeService(api).GetAllAsync()).Single(t => t.Id == DocumentType.EXId);
        // Each EX is saved with the status looked up by its code, the test series, and production
        // as origin.
        async Task<Document> Ex(Customer customer, string status) => await new ApiDocumentService(api, events).SaveDocumentAsync(new Document
            { DocumentType = ex, DocumentStatus = await new ApiDocumentStatusService(api).FindByCodeAsync(status), Series = series, Customer = customer,
              Date = DateTime.Today, OriginLocation = new() { Id = Location.ProductionId } });
        // Only this one is both for the chosen customer and open.
        var wanted = await Ex(shop, "open");
        // Excluded by its canceled status.
        await Ex(shop, "canceled");
        // Open, but excluded because it belongs to the other customer.
        await Ex(other, "open");

        var vm = new SearchOpenShippingsDialogViewModel(series.Id, shop.Id);
        // The chosen series is applied after construction, so the test waits until
        // SelectedSeriesId is set before refreshing.
        for (var deadline = DateTime.UtcNow.AddSeconds(20); vm.SelectedSeriesId is null && DateTime.UtcNow < deadline;)
            await Task.Delay(100);
        // Called directly so the assertion sees a refresh that ran with the series and customer
        // filters in place.
        await vm.RefreshDocuments();
        Assert.Equal([wanted.Id], vm.Documents.Select(d => d.Id));
    }

    [Fact]
    public async Task EcFulfilment_ConfirmHandsBackTheChosenEc()
    {
        var (api, events, series, product) = await CreateWorldAsync("vm-ec");
        var ec = await new ApiDocumentService(api, events).SaveDocumentAsync(new Document
        {
            DocumentType = (await new ApiDocumentTypeService(api).GetAllAsync()).Single(t => t.Id == DocumentType.ECId),
            DocumentStatus = await new ApiDocumentStatusService(api).FindByCodeAsync("confirmed"), Series = series,
            Customer = (await new ApiCustomerService(api, events).AddAsync(new Customer { Code = "vm-ec-C", Name = "vm shop" }))!,
            Date = DateTime.Today, PromisedDeliveryDate = DateTime.Today.AddDays(1),
            DocumentLines = [new DocumentLine { DocumentLineType = DocumentLineType.Detail, Product = product, UOM = product.UOM, Quantity = 12 }],
        });

        // No polling follows, so Documents must already hold the confirmed EC once the constructor
        // returns; Single throws otherwise.
        var vm = new DocumentECFulfillmentViewModel();
        (bool Ok, Document? Document)? closed = null;
        // Captures the arguments RequestClose passes; closed stays null if the event never fires,
        // and then Assert.True(closed?.Ok) fails.
        vm.RequestClose += (ok, document) => closed = (ok, document);
        vm.SelectedDocument = vm.Documents.Single(d => d.Id == ec.Id);
        await vm.ConfirmCommand.ExecuteAsync(null);

        Assert.True(closed?.Ok);
        // Same checks reference identity: the handed-back document must be the selected instance,
        // not a copy.
        Assert.Same(vm.SelectedDocument, closed?.Document);
    }
}
