/*
 * Drives the scan terminal's pages in bUnit against the running server from the shared TestServer
 * fixture. Every test first builds its own data through its own hub connection with
 * CreateWorldAsync and a unique tag, so tests sharing one server never depend on each other's
 * rows. It then opens a TerminalContext session, mostly through OpenAsync, and acts as an operator
 * would: ClickAsync for clicks, ChooseAsync for select changes, ScanAsync for scans. Results are
 * checked in the rendered markup, the navigation history, the local-storage interop calls, the
 * event store's handler count, or by reading the entities back through the Api services. Tests run
 * serially because each session sets the static ServiceLocator.
 */
using Bunit;
using Bunit.Rendering;
using Microsoft.AspNetCore.Components;
using MudBlazor;
using Server.Client.Components;
using Server.Client.Dialogs;
using Server.Client.Layout;
using Server.Client.Pages;
using Shared.Client.Network;
using Shared.Client.Services;
using Shared.Data.Entities;
using Shared.Data.Enums;
using Shared.Data.Filters;
using Shared.Events.Services;
using Shared.QR;

namespace Backend.Tests;

/// <summary>Serial: a terminal session sets the static ServiceLocator, as the browser app does.</summary>
[CollectionDefinition(nameof(TerminalTests), DisableParallelization = true)]
public sealed class TerminalCollection;

/// <summary>
/// The scan terminal's operator jobs in bUnit — MainLayout with the page as its body, the
/// real Api*Service classes on the running server (see <see cref="TestServer"/>), scans fed through
/// MainLayout.OnGlobalEnter as the JS key listener feeds them.
/// </summary>
[Collection(nameof(TerminalTests))]
public sealed class TerminalTests(TestServer server) : IClassFixture<TestServer>
{
    /// <summary>
    /// Fixed terminal type ids: terminals are created with one of these, and the picker test relies
    /// on a handheld being offered while a fixed terminal is not. The field is internal, so other
    /// classes in this test assembly can reach it.
    /// </summary>
    internal static readonly Guid HandheldTypeId = new("310d05b5-0217-45f5-be41-1ad235537ea1");
    private static readonly Guid FixedTypeId = new("521d5cea-21ee-4dfb-93fb-56c510e4a40e");
    private static readonly Guid PrintServerTypeId = new("1f1cf5d7-a15b-49fd-9e64-fc1f271fc4bb");
    /// <summary>
    /// Stock tracking type ids. CreateProductAsync falls back to NoStockTrackingId, and only the
    /// GS1 test asks for lot tracking.
    /// </summary>
    private static readonly Guid NoStockTrackingId = new("b850ab42-e99c-4a5b-b5a5-6b9d330d085b");
    private static readonly Guid LotTrackingId = new("7f162576-0291-499b-b893-c90d45c52b16");

    /// <summary>
    /// Api and Events belong to the test's own hub connection, not to any terminal session, so data
    /// created through them reaches a session only by way of the server.
    /// </summary>
    private sealed record World(ApiClient Api, EntityEventStore Events, Series Series, Location Warehouse, Terminal Handheld,
        Supplier Supplier, Customer Customer, Driver Driver, Vehicle Vehicle);

    /// <summary>A series, a warehouse and a handheld terminal on them, created through the hub with a unique tag.</summary>
    private async Task<World> CreateWorldAsync(string tag)
    {
        // A connection separate from the terminal sessions opened later; it stays usable for
        // read-back after a session is disposed.
        var (api, events) = await server.ConnectAsync();
        // The null-forgiving operator only silences the compiler: a null from AddAsync would
        // surface later as a NullReferenceException, not here.
        var series = (await new ApiSeriesService(api, events).AddAsync(new Series { Code = tag, Name = tag, Active = true }))!;
        // The warehouse hangs under Location.ProductionId and may both receive eggs and store
        // finished products, so one location can serve as origin and destination for every
        // document type used below.
        var warehouse = (await new ApiLocationService(api, events).AddAsync(new Location { Code = $"{tag}-WH", Name = $"{tag} warehouse",
            TypeId = LocationType.WarehouseId, ParentId = Location.ProductionId, Active = true, CanReceiveEggs = true, CanStoreFinishedProducts = true }))!;
        // The handheld is bound to this series and warehouse; a session that remembers its id
        // therefore works on them.
        var handheld = (await new ApiTerminalService(api, events).AddAsync(new Terminal { Code = tag, Name = $"{tag} handheld",
            TerminalTypeId = HandheldTypeId, SeriesId = series.Id, LocationId = warehouse.Id, Active = true }))!;
        // The supplier gets a raw-egg product type link. ApiSupplierService is built without the
        // event store, unlike the other services here.
        var supplier = (await new ApiSupplierService(api).AddAsync(new Supplier { Code = $"{tag}-S", Name = $"{tag} farm",
            SupplierProductTypes = [new SupplierProductType { ProductTypeId = ProductType.RawEggId }] }))!;
        var customer = (await new ApiCustomerService(api, events).AddAsync(new Customer { Code = $"{tag}-C", Name = $"{tag} shop" }))!;
        var driver = (await new ApiDriverService(api, events).AddAsync(new Driver { Name = $"{tag} driver" }))!;
        var vehicle = (await new ApiVehicleService(api, events).AddAsync(new Vehicle { LicensePlate = $"{tag}-V", Model = "Van" }))!;
        return new World(api, events, series, warehouse, handheld, supplier, customer, driver, vehicle);
    }

    /// <summary>A document of the given type and status, with the world's parties, from and to the warehouse.</summary>
    private static async Task<Document> CreateDocumentAsync(World w, Guid typeId, string statusCode, List<DocumentLine>? lines = null) =>
        await new ApiDocumentService(w.Api, w.Events).SaveDocumentAsync(new Document
        {
            DocumentType = (await new ApiDocumentTypeService(w.Api).GetAllAsync()).Single(t => t.Id == typeId),
            DocumentStatus = await new ApiDocumentStatusService(w.Api).FindByCodeAsync(statusCode),
            Series = w.Series, Date = DateTime.Today, Supplier = w.Supplier, Customer = w.Customer, Driver = w.Driver, Vehicle = w.Vehicle,
            OriginLocation = w.Warehouse, DestinationLocation = w.Warehouse, DocumentLines = lines,
        });

    /// <summary>A product of the given type, as the terminal loads it for a line (type, unit, tracking).</summary>
    private static async Task<Product> CreateProductAsync(World w, string reference, Guid productTypeId, string barcode = "", Guid? stockTrackingTypeId = null)
    {
        // The added product is not taken from AddAsync; it is re-read by reference with
        // ProductType, UOM and StockTrackingType included, because the document lines built from
        // it need those relations.
        var products = new ApiProductService(w.Api, w.Events);
        await products.AddAsync(new Product { Reference = reference, Name = $"{reference} eggs", Barcode = barcode, ProductTypeId = productTypeId,
            UOMId = UOM.BaseUnitId, ActivityStatusId = ActivityStatus.ActiveId, StockTrackingTypeId = stockTrackingTypeId ?? NoStockTrackingId });
        return (await products.FindByReferenceAsync(reference, ["ProductType", "UOM", "StockTrackingType"]))!;
    }

    /// <summary>A terminal session (remembering <paramref name="terminalId"/>) showing <typeparamref name="TPage"/> once it has loaded.</summary>
    private async Task<TerminalContext> OpenAsync<TPage>(Guid? terminalId, params (string, object)[] parameters) where TPage : IComponent
    {
        // The session is rendered, then awaited until the page component itself is in the tree, so
        // callers start with the page loaded.
        var terminal = new TerminalContext(server.Port, terminalId);
        terminal.Render<TPage>(parameters);
        await terminal.WaitForAsync<TPage>();
        return terminal;
    }

    /// <summary>What choosing an item does: the select's ValueChanged, on the renderer's dispatcher.</summary>
    private static Task ChooseAsync<T>(IRenderedComponent<MudSelect<T>> select, T value) =>
        select.InvokeAsync(() => select.Instance.ValueChanged.InvokeAsync(value));

    /// <summary>
    /// Clicks the first <paramref name="selector"/> element whose text or markup holds <paramref name="text"/>,
    /// once it is rendered; a click on an element a re-render replaced meanwhile reached no handler and is repeated.
    /// </summary>
    internal static Task ClickAsync(IRenderedComponent<MainLayout> layout, string selector, string text, int nth = 0) =>
        layout.WaitForAssertionAsync(() =>
        {
            // ElementAtOrDefault(nth) yields null when fewer elements match, so the assertion
            // fails and WaitForAssertionAsync retries until its timeout. An empty text matches
            // every element, since Contains("") is true.
            var element = layout.FindAll(selector).Where(e => e.TextContent.Contains(text) || e.InnerHtml.Contains(text)).ElementAtOrDefault(nth);
            Assert.NotNull(element);
            // A stale element's click throws UnknownEventHandlerIdException; turning it into an
            // assertion failure makes the wait re-find the element and click again.
            try { element.Click(); }
            catch (UnknownEventHandlerIdException e) { Assert.Fail(e.Message); }
        });

    /// <summary>
    /// Single throws when no card, or more than one, carries that name.
    /// </summary>
    private static int CountOn(IRenderedComponent<MainLayout> layout, string card) =>
        layout.FindComponents<OperationCardComponent>().Single(c => c.Instance.Name == card).Instance.Count;

    /// <summary>
    /// Other tests add documents on the same server, so expected counts are taken before creation
    /// and the created ones added. Example: 3 open RMs before and 2 created means the card must
    /// show 5.
    /// </summary>
    [Fact]
    public async Task Home_ShowsTheCardsWithTheirCounts()
    {
        var w = await CreateWorldAsync("tt-home");
        var documents = new ApiDocumentService(w.Api, w.Events);
        var openRms = await documents.GetCountAsync(new DocumentFilter { DocumentTypeId = DocumentType.RMId, DocumentStatusId = DocumentStatus.OpenId });
        var openExs = await documents.GetCountAsync(new DocumentFilter { DocumentTypeId = DocumentType.EXId, DocumentStatusId = DocumentStatus.OpenId });
        await CreateDocumentAsync(w, DocumentType.RMId, "open");
        await CreateDocumentAsync(w, DocumentType.RMId, "open");
        await CreateDocumentAsync(w, DocumentType.EXId, "open");

        await using var terminal = await OpenAsync<Home>(w.Handheld.Id);

        await terminal.Layout.WaitForAssertionAsync(() =>
        {
            // Six operation cards are expected on Home.
            Assert.Equal(6, terminal.Layout.FindComponents<OperationCardComponent>().Count);
            Assert.Equal(openRms + 2, CountOn(terminal.Layout, "Recepções de Mercadoria"));
            Assert.Equal(openExs + 1, CountOn(terminal.Layout, "Expedições"));
        });
    }

    [Fact]
    public async Task ChooseTerminal_PicksAHandheld_AndKeepsItAfterAReload()
    {
        var w = await CreateWorldAsync("tt-choose");
        // A fixed terminal on the same series, created only to prove the picker leaves it out.
        var fixedTerminal = (await new ApiTerminalService(w.Api, w.Events).AddAsync(new Terminal { Code = "tt-choose-F", Name = "tt fixed",
            TerminalTypeId = FixedTypeId, SeriesId = w.Series.Id, Active = true }))!;

        // With no stored id, local storage answers null for terminalId, so the layout shows the
        // terminal picker instead of Home.
        await using (var first = new TerminalContext(server.Port, storedTerminalId: null))
        {
            first.Render<Home>();
            var select = await first.WaitForAsync<MudSelect<Terminal>>();
            List<Terminal> Offered() => first.Layout.FindComponents<MudSelectItem<Terminal>>().Select(i => i.Instance.Value!).ToList();
            // The picker's items load asynchronously; waiting for the handheld to appear ensures
            // the list is complete before the fixed terminal's absence is checked.
            await first.Layout.WaitForAssertionAsync(() => Assert.Contains(Offered(), t => t.Id == w.Handheld.Id));
            var offered = Offered();
            Assert.DoesNotContain(offered, t => t.Id == fixedTerminal.Id);
            await ChooseAsync(select, offered.Single(t => t.Id == w.Handheld.Id));
            await ClickAsync(first.Layout, "button", "Confirmar");

            await first.Layout.WaitForAssertionAsync(() => Assert.Single(first.Layout.FindComponents<Home>()));
            await first.Layout.WaitForAssertionAsync(() => Assert.Equal(0, first.EventHandlers)); // the closed picker's
            Assert.Equal(w.Handheld.Id, first.Layout.Instance.CurrentTerminal.Id);
            // Exactly one setItem call: key terminalId and the JSON-quoted id, the same form
            // TerminalContext feeds back to getItem on the next session.
            var saved = first.Bunit.JSInterop.Invocations["localStorage.setItem"].Single();
            Assert.Equal(["terminalId", $"\"{w.Handheld.Id}\""], saved.Arguments);
        }

        // The reload reads the stored id back: no picker, the same terminal.
        await using var reloaded = await OpenAsync<Home>(w.Handheld.Id);
        Assert.Equal(w.Handheld.Id, reloaded.Layout.Instance.CurrentTerminal.Id);
        Assert.Empty(reloaded.Layout.FindComponents<SelectTerminalDialog>());
    }

    [Fact]
    public async Task DocumentList_ShowsTheOpenDocumentsOfItsType_AndOpensOneByItsBarcode()
    {
        var w = await CreateWorldAsync("tt-list");
        var rm = await CreateDocumentAsync(w, DocumentType.RMId, "open");
        var gt = await CreateDocumentAsync(w, DocumentType.GTId, "open");

        await using var terminal = await OpenAsync<DocumentList>(w.Handheld.Id, ("DocType", "RM"));
        // Cards are read by document barcode, so the list can be compared against the barcodes of
        // the documents created above.
        string[] Cards() => terminal.Layout.FindComponents<DocumentCardComponent>().Select(c => c.Instance.Document.Barcode!).ToArray();
        await terminal.Layout.WaitForAssertionAsync(() => Assert.Contains(rm.Barcode, Cards()));
        Assert.DoesNotContain(gt.Barcode, Cards());
        // Navigation count before scanning, to show that a barcode not found here navigates
        // nowhere.
        var navigations = terminal.Navigation.History.Count;

        // Another type's barcode is not found here.
        await terminal.ScanAsync(gt.Barcode!);
        await terminal.Layout.WaitForAssertionAsync(() => Assert.Contains("Documento não encontrado", terminal.Layout.Markup));
        Assert.Equal(navigations, terminal.Navigation.History.Count);

        await terminal.ScanAsync(rm.Barcode!);
        // History.First() is the most recent navigation; a scan of a listed document opens its
        // edit page under its type and barcode.
        await terminal.Layout.WaitForAssertionAsync(() =>
            Assert.Equal($"/scan-terminal/Documents/RM/{rm.Barcode}", terminal.Navigation.History.First().Uri));

        // Left: the page no longer reloads on document changes.
        Assert.Equal(1, terminal.EventHandlers);
        await terminal.Bunit.DisposeComponentsAsync();
        Assert.Equal(0, terminal.EventHandlers);
    }

    [Fact]
    public async Task ProductionRuns_LeftNoLongerReloadsOnRunChanges()
    {
        await using var terminal = await OpenAsync<ProductionRuns>((await CreateWorldAsync("tt-runs")).Handheld.Id);
        // The page subscribes after loading, so the count is awaited rather than read at once.
        await terminal.Layout.WaitForAssertionAsync(() => Assert.Equal(1, terminal.EventHandlers));
        await terminal.Bunit.DisposeComponentsAsync();
        Assert.Equal(0, terminal.EventHandlers);
    }

    [Fact]
    public async Task Transport_ReceivesAGtByItsBarcode()
    {
        var w = await CreateWorldAsync("tt-transport");
        // The GT is in transit, the state the Transport page receives from.
        var gt = await CreateDocumentAsync(w, DocumentType.GTId, "in_transit");

        await using var terminal = await OpenAsync<Transport>(w.Handheld.Id);
        // The barcode action is an anchor holding the barcode icon, matched through its inner
        // HTML.
        await ClickAsync(terminal.Layout, "a", "fa-barcode");
        await terminal.WaitForAsync<DocumentBarcodeDialog>();
        await terminal.ScanAsync(gt.Barcode!);

        await terminal.Layout.WaitForAssertionAsync(() =>
        {
            Assert.Contains("Documento lido, transporte concluido", terminal.Layout.Markup);
            Assert.Empty(terminal.Layout.FindComponents<DocumentBarcodeDialog>());
        });
        // Read back through the test's own connection: receiving sets the GT's status to finished.
        var received = await new ApiDocumentService(w.Api, w.Events).FindByBarcodeAsync(gt.Barcode!, ["DocumentStatus"]);
        Assert.Equal("finished", received!.DocumentStatus!.Code);
    }

    [Fact]
    public async Task Transport_IntegratesAQrSeriesOfTenOrMoreParts()
    {
        var w = await CreateWorldAsync("tt-qr");
        var product = await CreateProductAsync(w, "tt-qr-P", ProductType.RawEggId);
        var documents = new ApiDocumentService(w.Api, w.Events);
        // 200 detail lines make the serialized document long enough to span several QR parts.
        var gt = await CreateDocumentAsync(w, DocumentType.GTId, "open", Enumerable.Range(1, 200).Select(_ =>
            new DocumentLine { DocumentLineType = DocumentLineType.Detail, Product = product, UOM = product.UOM }).ToList());
        // As DocumentPrintingService builds the codes it prints with printQR.
        var parts = new DocumentQRService().SerializeDocuments(await documents.GetDocumentWithRelatedList(gt.Id!.Value, [nameof(Document.DocumentLines)])).GetParts();
        // Guards the premise in the test name: fewer parts would not exercise a series of ten or
        // more.
        Assert.True(parts.Count >= 10);

        await using var terminal = await OpenAsync<Transport>(w.Handheld.Id);
        await ClickAsync(terminal.Layout, "a", "fa-qrcode");
        await terminal.WaitForAsync<DocumentIntegrationDialog>();
        // Scans every part but the first in reverse order, repeats the last one, then scans the
        // first. Example with parts p0..p9: p9, p8, …, p1, p9, p0. Order and a duplicate scan must
        // not break assembly.
        foreach (var part in parts.Skip(1).Reverse().Append(parts[^1]).Append(parts[0]))
            await terminal.ScanAsync(part.Code);

        // The GT already exists on the server, so integration ends on the already-integrated
        // message rather than creating a copy.
        await terminal.Layout.WaitForAssertionAsync(() => Assert.Contains("Documento já integrado", terminal.Layout.Markup));
        Assert.DoesNotContain("Erro", terminal.Layout.Markup);
    }

    [Fact]
    public async Task TerminalSettings_SavesThePalletLabelPrintSettings()
    {
        var w = await CreateWorldAsync("tt-settings");
        var printServer = (await new ApiTerminalService(w.Api, w.Events).AddAsync(new Terminal { Code = "tt-settings-PS", Name = "tt print server",
            TerminalTypeId = PrintServerTypeId, Active = true }))!;
        // The print server is given one printer, which the settings dialog then offers for the
        // pallet label.
        await new ApiTerminalPrinterService(w.Api).SyncAllAsync(printServer.Id!.Value, ["tt label printer"]);
        // A report file of type palletlabels, offered as the pallet label report.
        var report = (await new ApiReportFileService(w.Api, w.Events).AddAsync(new ReportFile { ReportTypeId = "palletlabels", Name = "tt-pallet" }))!;

        await using var terminal = await OpenAsync<DocumentList>(w.Handheld.Id, ("DocType", "RM"));
        await ClickAsync(terminal.Layout, "button", "fa-gear");
        await ClickAsync(terminal.Layout, "button", "Definições de Terminal");
        var dialog = await terminal.WaitForAsync<TerminalSettingsDialog>();
        // The print server select fills asynchronously; choosing before its items exist would pick
        // from an empty list.
        await dialog.WaitForAssertionAsync(() => Assert.NotEmpty(dialog.FindComponents<MudSelectItem<Guid?>>()));
        // The first Guid? select is the print server; the two string selects that follow are the
        // printer and then the report.
        await ChooseAsync(dialog.FindComponents<MudSelect<Guid?>>()[0], printServer.Id);
        var strings = dialog.FindComponents<MudSelect<string>>();
        await ChooseAsync(strings[0], "tt label printer");
        await ChooseAsync(strings[1], report.Id);
        await ClickAsync(terminal.Layout, "button", "Gravar");

        await terminal.Layout.WaitForAssertionAsync(() => Assert.Empty(terminal.Layout.FindComponents<TerminalSettingsDialog>()));
        var saved = await new ApiTerminalService(w.Api, w.Events).FindByIdAsync(w.Handheld.Id!.Value);
        // All three pallet label settings are checked on the stored terminal at once as a tuple.
        Assert.Equal((printServer.Id, "tt label printer", report.Id), (saved!.PalletLabelPrinterTerminalId, saved.PalletLabelPrinter, saved.PalletLabelReport));
        // The layout's current terminal is updated in place as well, not only the stored row.
        Assert.Equal("tt label printer", terminal.Layout.Instance.CurrentTerminal.PalletLabelPrinter);
    }

    [Fact]
    public async Task DocumentNew_CreatesAnRmFromASupplier()
    {
        var w = await CreateWorldAsync("tt-new-rm");

        await using var terminal = await OpenAsync<DocumentNew>(w.Handheld.Id, ("DocTypeCode", "RM"));
        // The pickers are clickable divs holding a list icon; the first one is the supplier
        // picker.
        await ClickAsync(terminal.Layout, "div.cursor-pointer", "fa-list"); // Fornecedor
        await terminal.WaitForAsync<SupplierSearchDialog>();
        await ClickAsync(terminal.Layout, "tr", w.Supplier.Code);
        // Restricted to dialog buttons because the page itself also has a Confirmar button.
        await ClickAsync(terminal.Layout, ".mud-dialog button", "Confirmar");
        await terminal.Layout.WaitForAssertionAsync(() => Assert.Contains(w.Supplier.Name, terminal.Layout.FindComponent<DocumentNew>().Markup));
        await ChooseAsync(terminal.Layout.FindComponent<MudSelect<Location>>(), w.Warehouse); // Armazem Destino
        await ClickAsync(terminal.Layout, "button", "Confirmar");

        await terminal.Layout.WaitForAssertionAsync(() => Assert.StartsWith("/scan-terminal/Documents/RM/RM.", terminal.Navigation.History.First().Uri));
        // The new document's barcode is the last segment of the edit page's address.
        var barcode = terminal.Navigation.History.First().Uri.Split('/').Last();
        var created = await new ApiDocumentService(w.Api, w.Events).FindByBarcodeAsync(barcode, ["DocumentStatus"]);
        Assert.Equal((w.Supplier.Id, w.Warehouse.Id, "open"), (created!.SupplierId, created.DestinationLocationId, created.DocumentStatus!.Code));
    }

    [Fact]
    public async Task DocumentNew_CreatesAnExFromACustomersConfirmedOrder()
    {
        var w = await CreateWorldAsync("tt-new-ex");
        var product = await CreateProductAsync(w, "tt-new-ex-P", ProductType.RawEggId);
        // A confirmed EC for the customer, with a promised delivery date and one 12-unit line, to
        // be offered as the origin document.
        var ec = await new ApiDocumentService(w.Api, w.Events).SaveDocumentAsync(new Document
        {
            DocumentType = (await new ApiDocumentTypeService(w.Api).GetAllAsync()).Single(t => t.Id == DocumentType.ECId),
            DocumentStatus = await new ApiDocumentStatusService(w.Api).FindByCodeAsync("confirmed"), Series = w.Series, Customer = w.Customer,
            Date = DateTime.Today, PromisedDeliveryDate = DateTime.Today.AddDays(1),
            DocumentLines = [new DocumentLine { DocumentLineType = DocumentLineType.Detail, Product = product, UOM = product.UOM, Quantity = 12 }],
        });

        await using var terminal = await OpenAsync<DocumentNew>(w.Handheld.Id, ("DocTypeCode", "EX"));
        await ClickAsync(terminal.Layout, "div.cursor-pointer", "fa-list"); // Cliente
        await terminal.WaitForAsync<CustomerSearchDialog>();
        await ClickAsync(terminal.Layout, "tr", w.Customer.Code);
        await ClickAsync(terminal.Layout, ".mud-dialog button", "Confirmar");
        // The second picker only works once the customer dialog has closed, so its disappearance
        // is awaited.
        await terminal.Layout.WaitForAssertionAsync(() => Assert.Empty(terminal.Layout.FindComponents<CustomerSearchDialog>()));
        // nth 1 selects the second list-icon picker, the origin document one.
        await ClickAsync(terminal.Layout, "div.cursor-pointer", "fa-list", nth: 1); // Documento Origem
        await terminal.WaitForAsync<DocumentECSearchDialog>();
        await ClickAsync(terminal.Layout, "tr", ec.Barcode!);
        await ClickAsync(terminal.Layout, ".mud-dialog button", "Confirmar");
        await terminal.Layout.WaitForAssertionAsync(() => Assert.Contains(ec.Barcode!, terminal.Layout.FindComponent<DocumentNew>().Markup));
        await ChooseAsync(terminal.Layout.FindComponents<MudSelect<Location>>()[0], w.Warehouse); // Armazem Origem
        await ClickAsync(terminal.Layout, "button", "Confirmar");

        await terminal.Layout.WaitForAssertionAsync(() => Assert.StartsWith("/scan-terminal/Documents/EX/EX.", terminal.Navigation.History.First().Uri));
        var barcode = terminal.Navigation.History.First().Uri.Split('/').Last();
        var ex = await new ApiDocumentService(w.Api, w.Events).FindByBarcodeAsync(barcode, ["DocumentLines"]);
        Assert.Equal((w.Customer.Id, w.Warehouse.Id), (ex!.CustomerId, ex.OriginLocationId));
        var line = Assert.Single(ex.DocumentLines!);
        // The EX line copies the EC's product and takes its 12 as ordered quantity, starts with
        // quantity 0, and points back to the EC.
        Assert.Equal((product.Id, 12m, 0m, ec.Id), (line.ProductId, line.OrderedQuantity, line.Quantity, line.OriginDocumentId));
    }

    [Fact]
    public async Task DocumentNew_OffersAGtTheStockedLocationsUnderAnotherParent()
    {
        var w = await CreateWorldAsync("tt-new-gt");
        // A second warehouse under the first one, expected among the destination choices.
        var bay = (await new ApiLocationService(w.Api, w.Events).AddAsync(new Location { Code = "tt-new-gt-B", Name = "tt-new-gt bay",
            TypeId = LocationType.WarehouseId, ParentId = w.Warehouse.Id, Active = true }))!;

        await using var terminal = await OpenAsync<DocumentNew>(w.Handheld.Id, ("DocTypeCode", "GT"));
        List<IRenderedComponent<MudSelect<Location>>> Selects() => terminal.Layout.FindComponents<MudSelect<Location>>().ToList();
        // A GT page shows two location selects, origin first, destination second.
        await terminal.Layout.WaitForAssertionAsync(() => Assert.Equal(2, Selects().Count));
        await ChooseAsync(Selects()[0], w.Warehouse); // Armazem Origem

        await terminal.Layout.WaitForAssertionAsync(() =>
            Assert.Contains(Selects()[1].FindComponents<MudSelectItem<Location>>(), i => i.Instance.Value?.Id == bay.Id)); // Armazem Destino
        // An internal error while loading destinations would show in the markup even if the bay
        // were listed.
        Assert.DoesNotContain("Erro interno", terminal.Layout.Markup);
    }

    [Fact]
    public async Task DocumentEdit_AddsALineByScanningAProductBarcode_AndSavesIt()
    {
        var w = await CreateWorldAsync("tt-edit");
        // The barcode is what the scan at the end of the test feeds to the page.
        var product = await CreateProductAsync(w, "tt-edit-P", ProductType.RawEggId, barcode: "2000000000015");
        // The MS starts with a single text line and no product, the case the deletion step covers.
        var ms = await CreateDocumentAsync(w, DocumentType.MSId, "open", [new DocumentLine { DocumentLineType = DocumentLineType.Text, Description = "note" }]);

        await using var terminal = await OpenAsync<DocumentEdit>(w.Handheld.Id, ("DocTypeCode", "MS"), ("Barcode", ms.Barcode!));
        await terminal.Layout.WaitForAssertionAsync(() => Assert.Contains("Gravar", terminal.Layout.FindComponent<DocumentEdit>().Markup));
        // A line without a product (here a text line) can be selected, and deleting it leaves no line selected.
        await ClickAsync(terminal.Layout, ".mud-card", "");
        await ClickAsync(terminal.Layout, "button", "fa-trash");
        // After deleting, the trash button is disabled, meaning no line is left selected.
        await terminal.Layout.WaitForAssertionAsync(() => Assert.True(terminal.Layout.FindAll("button").Single(b => b.InnerHtml.Contains("fa-trash")).HasAttribute("disabled")));
        // Scanning the product barcode opens the allocation dialog for a new line.
        await terminal.ScanAsync(product.Barcode);
        var dialog = await terminal.WaitForAsync<DocumentLineAllocationDetailDialog>();
        var quantity = dialog.FindComponent<MudNumericField<decimal>>().Instance;
        // Set through ValueChanged on the dialog's dispatcher, as typing 5 into the field would.
        await dialog.InvokeAsync(() => quantity.ValueChanged.InvokeAsync(5m));
        await ClickAsync(terminal.Layout, ".mud-dialog button", "Confirmar");
        await terminal.Layout.WaitForAssertionAsync(() => Assert.Empty(terminal.Layout.FindComponents<DocumentLineAllocationDetailDialog>()));
        await ClickAsync(terminal.Layout, "button", "Gravar");

        await terminal.Layout.WaitForAssertionAsync(() => Assert.Contains("Documento Atualizado!", terminal.Layout.Markup));
        var saved = await new ApiDocumentService(w.Api, w.Events).FindByBarcodeAsync(ms.Barcode!, ["DocumentLines"]);
        // Single line: the text line was deleted and only the scanned product line was saved, with
        // quantity 5.
        var line = Assert.Single(saved!.DocumentLines!);
        Assert.Equal((product.Id, 5m), (line.ProductId, line.Quantity));
    }

    [Fact]
    public async Task DocumentEdit_AppliesALotOnlyGs1ScanToTheSelectedLinesLastAllocation()
    {
        var w = await CreateWorldAsync("tt-gs1");
        // Lot tracking makes the line's allocations carry a lot, which the GS1 scan targets.
        var product = await CreateProductAsync(w, "tt-gs1-P", ProductType.RawEggId, stockTrackingTypeId: LotTrackingId);
        var tradeLot = await new ApiTradeLotService(w.Api, w.Events).SaveAsync(new TradeLot { Code = "tt-gs1-L", ProductionDate = DateTime.Today });
        // The lot's Id is set client side before SyncManyAsync, and the lot is linked to the trade
        // lot of the same code.
        var lot = (await new ApiLotService(w.Api, w.Events).SyncManyAsync([new Lot { Id = Guid.NewGuid(), Code = "tt-gs1-L", ProductId = product.Id, TradeLotId = tradeLot.Id }])).Single();
        // One line of 2 units with one 2-unit allocation on that lot, to be overwritten by the
        // scan.
        var rm = await CreateDocumentAsync(w, DocumentType.RMId, "open", [new DocumentLine { Product = product, UOM = product.UOM, Quantity = 2,
            DocumentLineAllocations = [new DocumentLineAllocation { Product = product, UOM = product.UOM, Quantity = 2, Lot = lot, OriginLocation = w.Warehouse, DestinationLocation = w.Warehouse }] }]);

        // Built directly instead of through OpenAsync because the JS module must be set up before
        // rendering.
        await using var terminal = new TerminalContext(server.Port, w.Handheld.Id);
        // The GS1 engine (JS) reads the scan as lot tt-gs1-L, quantity 5, and no GTIN.
        var gs1 = terminal.Bunit.JSInterop.SetupModule(i => i.Identifier == "GS1Module.createEncoder");
        // trySetDataStr accepting any input makes the scanned text pass as GS1 data; getHRI then
        // decides what the page reads from it.
        gs1.Setup<bool>("trySetDataStr", _ => true).SetResult(true);
        gs1.Setup<string[]>("getHRI").SetResult(["(10) tt-gs1-L", "(37) 5"]);
        terminal.Render<DocumentEdit>([("DocTypeCode", "RM"), ("Barcode", rm.Barcode!)]);
        await terminal.Layout.WaitForAssertionAsync(() => Assert.Contains("Gravar", terminal.Layout.FindComponent<DocumentEdit>().Markup));
        // Selects the only line, whose last allocation the scan changes.
        await ClickAsync(terminal.Layout, ".mud-card", "");
        // The scanned text only has to reach the encoder; the lot and quantity come from the
        // getHRI result set up above.
        await terminal.ScanAsync("10tt-gs1-L");

        // The allocation takes the scanned quantity, and the line's quantity follows it.
        await terminal.Layout.WaitForAssertionAsync(() => Assert.Equal(["5", "5"],
            terminal.Layout.FindAll(".mud-card p.m-0 > span:first-child, .mud-card .ml-1 div[style='font-weight: bold']").Select(e => e.TextContent)));
    }
}
