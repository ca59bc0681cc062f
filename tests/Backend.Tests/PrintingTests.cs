/*
 * Tests printing end to end against a shared TestServer. Each print test saves a stock movement
 * with two pallets through the Api* services, registers a report file, and starts a separate
 * print-server process that connects as a new terminal. It then asks the hub to print and reads
 * the single JSON record that the process wrote to its own output folder. One test checks that
 * printing to a terminal with no live connection returns false. The last test drives
 * ConfigurationViewModel through a failed connection test and then a successful one. Every test
 * creates its own terminals, series and locations with random codes, so tests sharing the server
 * do not collide.
 */
using System.Diagnostics;
using System.Text.Json.Nodes;
using Microsoft.Extensions.DependencyInjection;
using Shared.Client.Hubs;
using Shared.Client.Interfaces;
using Shared.Client.Network;
using Shared.Client.Services;
using Shared.Client.ViewModels;
using Shared.Common.Enums;
using Shared.Data.Entities;
using Shared.Data.Enums;
using Shared.DI.Infrastructure;
using Shared.Events.Interfaces;
using Shared.Events.Services;
using Shared.Interfaces;
using Shared.Services;

namespace Backend.Tests;

/// <summary>ConfigurationViewModel sets the process-wide ServiceLocator, so these tests run alone.</summary>
[CollectionDefinition(nameof(PrintingTests), DisableParallelization = true)]
public sealed class PrintingCollection;

/// <summary>
/// The server relays a print to a printServer terminal (the PrintServer.Stub stand-in, run
/// as its own process), whose DocumentPrintingService fills the report from the document on the
/// server; and the configuration window's view model.
/// </summary>
[Collection(nameof(PrintingTests))]
public sealed class PrintingTests(TestServer server) : IClassFixture<TestServer>
{
    /// <summary>
    /// Seeded Ids used as they stand: the terminal type of every terminal these tests create, the
    /// stock tracking type of the test product, and the handling unit type of each pallet.
    /// </summary>
    private static readonly Guid PrintServerTerminalTypeId = new("1f1cf5d7-a15b-49fd-9e64-fc1f271fc4bb");
    private static readonly Guid NoStockTrackingId = new("b850ab42-e99c-4a5b-b5a5-6b9d330d085b");
    private static readonly Guid PalletTypeId = new("b32d37aa-86d2-49ca-a233-bccd26b950b0");
    /// <summary>
    /// The printer name passes through unchanged into the print record, where the labels test reads
    /// it back.
    /// </summary>
    private const string Printer = "Stub printer (file)";

    [Fact]
    public async Task PrintLabels_ReachesThePrintServer_WithOneLabelPerPallet()
    {
        // Each test gets its own client and event store, and every Api* service it builds shares
        // them.
        var (api, events) = await server.ConnectAsync();
        var (document, series, warehouse) = await SaveDocumentWithTwoPalletsAsync(api, events);
        // The Id of the returned report file is the report identifier the hub call takes, and it
        // comes back as reportFile.id in the record.
        var report = await new ApiReportFileService(api, events).AddAsync(new ReportFile { ReportTypeId = "palletlabels", Name = "pallet" });
        // Started only after the document and report exist. StartAsync returns once the terminal
        // is connected, so the print call cannot reach the server ahead of the connection.
        await using var printServer = await PrintServer.StartAsync(server, api, events);

        // The last argument is the copy count, which the record carries as copies.
        Assert.True(await api.Hub.Terminal_PrintLabelsAsync(printServer.TerminalId, document.Id!.Value, Printer, report!.Id, 2));

        // SinglePrint fails unless exactly one JSON file was written, which also shows the print
        // was not delivered twice.
        var print = printServer.SinglePrint();
        Assert.Equal((report.Id, Printer, 2), ((string)print["reportFile"]!["id"]!, (string)print["printer"]!, (int)print["copies"]!));
        // Each PalletLabel entry stands for one pallet. Sorting by label code lines them up with
        // the expected 0001 and 0002 rows, whatever order the report data has.
        var labels = print["data"]!["PalletLabel"]!.AsArray()
            .Select(l => ((string)l!["LabelCode"]!, (string)l["DocumentBarcode"]!, (string)l["DestinationLocationName"]!, (decimal)l["Quantity"]!))
            .OrderBy(l => l.Item1);
        // A label code is the series code, then the warehouse code, then the document date as
        // yyMMdd, then a four-digit counter. For example, tag 1A2B3C gives series S1A2B3C and
        // warehouse W1A2B3C, so the prefix is S1A2B3CW1A2B3C followed by the six date digits.
        var prefix = $"{series.Code}{warehouse.Code}{document.Date:yyMMdd}";
        // The test expects counter 0001 on the 10-unit pallet and 0002 on the 20-unit one, that
        // is, numbering in allocation order.
        Assert.Equal(new[] { ($"{prefix}0001", document.Barcode!, warehouse.Name, 10m), ($"{prefix}0002", document.Barcode!, warehouse.Name, 20m) }, labels);
    }

    [Fact]
    public async Task PrintDocument_ReachesThePrintServer_WithTheDocumentData()
    {
        var (api, events) = await server.ConnectAsync();
        var (document, _, warehouse) = await SaveDocumentWithTwoPalletsAsync(api, events);
        var report = await new ApiReportFileService(api, events).AddAsync(new ReportFile { ReportTypeId = "documents", Name = "document" });
        await using var printServer = await PrintServer.StartAsync(server, api, events);

        // A single copy of the document report, for the same kind of two-pallet document.
        Assert.True(await api.Hub.Terminal_PrintDocumentAsync(printServer.TerminalId, document.Id!.Value, Printer, report!.Id, 1));

        // The Document array in the data must hold exactly one entry, the printed document.
        var printed = printServer.SinglePrint()["data"]!["Document"]!.AsArray().Single()!;
        // The origin name is the seeded Production location's name as the server stores it; the
        // destination is this test's warehouse.
        Assert.Equal((document.Id, document.Barcode, "Produção", warehouse.Name),
            ((Guid?)printed["Id"], (string?)printed["Barcode"], (string?)printed["OriginLocationName"], (string?)printed["DestinationLocationName"]));
        // The one document line carries the full 30, not the 10 and 20 of its pallet allocations.
        Assert.Equal(30m, (decimal?)printed["DocumentLines"]!.AsArray().Single()!["Quantity"]);
    }

    [Fact]
    public async Task Print_ToAPrintServerThatIsNotConnected_ReturnsFalse()
    {
        var (api, events) = await server.ConnectAsync();
        // A print-server terminal that no process ever connects as.
        var absent = await AddPrintServerTerminalAsync(api, events);

        // The document Id is random and never saved, and so is the report path. The assertions
        // only need false, whichever check rejects the call first.
        Assert.False(await api.Hub.Terminal_PrintLabelsAsync(absent, Guid.NewGuid(), Printer, "palletlabels/pallet.frx", 1));
        Assert.False(await api.Hub.Terminal_PrintDocumentAsync(absent, Guid.NewGuid(), Printer, "documents/document.frx", 1));
    }

    [Fact]
    public async Task ConfigurationViewModel_ConfirmsOnlyWithAValidConnectionAndATerminal()
    {
        var (api, events) = await server.ConnectAsync();
        var terminalId = await AddPrintServerTerminalAsync(api, events);
        IAppHelperService appHelper = new AppHelperService(ApplicationType.PrintServer, isInstalled: false);
        // Built before the view model is created, so whatever the view model resolves through
        // ServiceLocator comes from this container.
        ServiceLocator.ServiceProvider = new ServiceCollection()
            .AddSingleton<IEntityEventStore, EntityEventStore>().AddSingleton<IApiHubClient, BaseApiHubClient>()
            .AddSingleton<IApiClient, ApiClient>().AddSingleton(appHelper).BuildServiceProvider();
        // Starts on a free port where nothing listens, so the first connection test fails.
        var vm = new ConfigurationViewModel(new Settings { ApiHost = "127.0.0.1", ApiPort = TestServer.FreePort() });
        IClientSettings? confirmed = null;
        // The settings are captured only when the window closes with ok true; a cancel leaves
        // confirmed null.
        vm.RequestClose = (ok, settings) => confirmed = ok ? settings : null;

        await vm.TestConnectionCommand.ExecuteAsync(null);
        vm.SelectedTerminalId = terminalId;
        Assert.False(vm.ConfirmCommand.CanExecute(null)); // a terminal, but no server there

        // Selection cleared, so the next check sees a valid connection but no terminal.
        vm.SelectedTerminalId = null;
        // Pointing at the real server. The connection test then loads the terminal list, which
        // must contain the terminal created above.
        vm.Port = server.Port;
        await vm.TestConnectionCommand.ExecuteAsync(null);
        Assert.Contains(vm.Terminals, t => t.Id == terminalId);
        Assert.False(vm.ConfirmCommand.CanExecute(null)); // a valid connection, but no terminal

        vm.SelectedTerminalId = terminalId;
        Assert.True(vm.ConfirmCommand.CanExecute(null));
        await vm.ConfirmCommand.ExecuteAsync(null);
        // The confirmed settings carry the new port, and the terminal Id as a string, which is how
        // IClientSettings holds it.
        Assert.Equal((server.Port, terminalId.ToString()), (confirmed!.ApiPort, confirmed.TerminalId));
    }

    private static async Task<Guid> AddPrintServerTerminalAsync(ApiClient api, EntityEventStore events)
    {
        // "ps-" plus the Guid's hex digits, cut to twelve characters, keeps the code short and
        // different on every call.
        var code = $"ps-{Guid.NewGuid():N}"[..12];
        var terminal = await new ApiTerminalService(api, events).AddAsync(new Terminal { Code = code, Name = code, TerminalTypeId = PrintServerTerminalTypeId, Active = true });
        return terminal!.Id!.Value;
    }

    /// <summary>
    /// An open stock movement from Production to a new warehouse: one line of 30, allocated 10 and
    /// 20 to two new pallets, whose label codes the server generates on save.
    /// </summary>
    private static async Task<(Document, Series, Location)> SaveDocumentWithTwoPalletsAsync(ApiClient api, EntityEventStore events)
    {
        // Six upper-case hex characters from a new Guid go into every code, so repeated runs on a
        // shared server do not collide.
        var tag = Guid.NewGuid().ToString("N")[..6].ToUpperInvariant();
        var series = (await new ApiSeriesService(api, events).AddAsync(new Series { Code = $"S{tag}", Name = tag }))!;
        var warehouse = (await new ApiLocationService(api, events).AddAsync(new Location { Code = $"W{tag}", Name = $"Cais {tag}",
            TypeId = LocationType.WarehouseId, ParentId = Location.ProductionId }))!;
        var products = new ApiProductService(api, events);
        var added = await products.AddAsync(new Product { Reference = tag, Name = $"Ovo {tag}", ActivityStatusId = ActivityStatus.ActiveId,
            ProductTypeId = ProductType.RawEggId, StockTrackingTypeId = NoStockTrackingId, UOMId = UOM.BaseUnitId });
        // Read again with ProductType and StockTrackingType, so the line and both allocations
        // carry those navigations when the document is saved.
        var product = await products.FindByIdAsync(added.Id!.Value, ["ProductType", "StockTrackingType"]);
        // Only the Id is set, so the document refers to the existing Production location rather
        // than creating one.
        Location origin = new() { Id = Location.ProductionId };
        // Each call makes a new HandlingUnit with only a type set, so the save creates one pallet
        // per allocation and gives it a label code.
        DocumentLineAllocation ToPallet(decimal quantity) => new() { Product = product, UOM = new UOM { Id = UOM.BaseUnitId }, Quantity = quantity,
            OriginLocation = origin, DestinationLocation = warehouse, DestinationHandlingUnit = new HandlingUnit { HandlingUnitTypeId = PalletTypeId } };

        // Type and status are picked from the full lists, so the document carries whole entities
        // instead of bare Ids.
        var saved = await new ApiDocumentService(api, events).SaveDocumentAsync(new Document
        {
            DocumentType = (await new ApiDocumentTypeService(api).GetAllAsync()).Single(t => t.Id == DocumentType.MSId),
            DocumentStatus = (await new ApiDocumentStatusService(api).GetAllAsync()).Single(s => s.Id == DocumentStatus.OpenId),
            Series = series, Date = DateTime.Today, OriginLocation = origin, DestinationLocation = warehouse,
            DocumentLines = [new DocumentLine { DocumentLineType = DocumentLineType.Detail, Product = product, UOM = new UOM { Id = UOM.BaseUnitId },
                Quantity = 30, DocumentLineAllocations = [ToPallet(10), ToPallet(20)] }],
        });
        // The saved document returned by the server supplies the Id and Barcode that the print
        // assertions compare against.
        return (saved, series, warehouse);
    }

    /// <summary>
    /// PrintServer.Stub started as its program runs (its own build output), as a new printServer
    /// terminal with a private output folder; ready once the server lists the terminal as connected.
    /// </summary>
    private sealed class PrintServer : IAsyncDisposable
    {
        /// <summary>
        /// A unique temp folder per instance, passed to the process as --output. SinglePrint reads
        /// from it and DisposeAsync deletes it.
        /// </summary>
        private readonly string _output = Path.Combine(Path.GetTempPath(), $"printserver-{Guid.NewGuid():N}");
        /// <summary>
        /// Collects the process's standard output lines. The output event fires on another thread,
        /// so every read and write locks on this builder.
        /// </summary>
        private readonly System.Text.StringBuilder _log = new();
        /// <summary>
        /// Assigned in StartAsync right after construction; every other member assumes StartAsync
        /// has run.
        /// </summary>
        private Process _process = null!;
        public Guid TerminalId { get; private init; }

        public static async Task<PrintServer> StartAsync(TestServer server, ApiClient api, EntityEventStore events)
        {
            // The terminal must exist before the process starts, because its Id is one of the
            // command-line arguments.
            var printServer = new PrintServer { TerminalId = await AddPrintServerTerminalAsync(api, events) };
            // The stub's dll is taken from its build output folder and run through the dotnet
            // host.
            var dll = Path.Combine(TestServer.BuildOutput("stubs", "PrintServer.Stub"), "PrintServer.Stub.dll");
            // DOTNET_HOST_PATH, which the dotnet CLI sets for the processes it runs, names the
            // host running the tests; otherwise dotnet on the PATH is used.
            var start = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet") { RedirectStandardOutput = true };
            // ArgumentList passes each value as its own argument, so a temp path containing spaces
            // stays whole.
            foreach (var arg in new[] { dll, "--url", $"http://127.0.0.1:{server.Port}", "--terminal-id", $"{printServer.TerminalId}", "--output", printServer._output })
                start.ArgumentList.Add(arg);
            printServer._process = Process.Start(start)!;
            // Subscribed before BeginOutputReadLine, so no line is missed; the lock matches the
            // one in Log.
            printServer._process.OutputDataReceived += (_, e) => { lock (printServer._log) printServer._log.AppendLine(e.Data); };
            printServer._process.BeginOutputReadLine();

            var hub = new ApiHubService(api);
            // Polls every 200 ms for up to 30 seconds. A process that exits early, or a deadline
            // that passes, throws with the captured output instead of leaving the print call to
            // fail later.
            for (var deadline = DateTime.UtcNow.AddSeconds(30); !(await hub.GetConnectedTerminalIdsAsync()).Contains(printServer.TerminalId); await Task.Delay(200))
                if (printServer._process.HasExited || DateTime.UtcNow > deadline)
                    throw new TimeoutException($"PrintServer.Stub did not connect:\n{printServer.Log()}");
            return printServer;
        }

        public string Log() { lock (_log) return _log.ToString(); }

        /// <summary>The one print record the stand-in wrote.</summary>
        public JsonNode SinglePrint() => JsonNode.Parse(File.ReadAllText(Assert.Single(Directory.GetFiles(_output, "*.json"))))!;

        /// <summary>
        /// The process tree is killed only if still running, and the method waits for exit before
        /// deleting the folder. An IOException on delete is ignored, so cleanup never fails a test.
        /// </summary>
        public async ValueTask DisposeAsync()
        {
            if (!_process.HasExited) _process.Kill(entireProcessTree: true);
            await _process.WaitForExitAsync();
            _process.Dispose();
            try { Directory.Delete(_output, recursive: true); } catch (IOException) { }
        }
    }

    /// <summary>
    /// A minimal IClientSettings for the view model. TerminalId is a string, which is why the test
    /// compares it with terminalId.ToString().
    /// </summary>
    private sealed class Settings : IClientSettings
    {
        public string ApiHost { get; set; } = "";
        public int ApiPort { get; set; }
        public string TerminalId { get; set; } = "";
    }
}
