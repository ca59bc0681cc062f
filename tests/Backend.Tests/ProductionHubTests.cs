/*
 * Exercises production runs, production orders, lots and the production-run terminal page against
 * one shared TestServer through the Api*Service clients. Each test first builds its own master
 * data with CreateWorldAsync, using a unique tag and its own seeded production system, because the
 * server and its database are shared across tests. The helpers run in a fixed order: a batch takes
 * a lot sequence number, a production order links that batch, and raw-egg receipts put stock where
 * a run's supplies can draw from it. Tests then save runs, add supplies, count packs by GTIN and
 * check the quantities, stock and lots that result. The last test drives ProductionRunPage through
 * bUnit TerminalContext instances connected to the same server port.
 */
using Bunit;
using Data.Entities.Enums;
using MudBlazor;
using Server.Client.Components;
using Server.Client.Dialogs;
using Server.Client.Pages;
using Shared.Client.Network;
using Shared.Client.Services;
using Shared.Data.Entities;
using Shared.Data.Enums;
using Shared.Data.Filters;
using Shared.Events.Services;
using Shared.Util;

namespace Backend.Tests;

/// <summary>
/// End to end: production runs, production orders and lots through the running server
/// (see <see cref="TestServer"/>) and the Api*Service classes the terminal uses. In the terminal tests'
/// collection: the production-run page's session sets the static ServiceLocator.
/// </summary>
[Collection(nameof(TerminalTests))]
public sealed class ProductionHubTests(TestServer server) : IClassFixture<TestServer>
{
    /// <summary>
    /// Ids of seeded reference rows that the created locations, products and pallets point at.
    /// </summary>
    private static readonly Guid PackingCentreTypeId = new("1ffe4ebb-001e-4f62-84ae-466665ff6620");
    private static readonly Guid LotTrackingId = new("7f162576-0291-499b-b893-c90d45c52b16");
    private static readonly Guid NoTrackingId = new("b850ab42-e99c-4a5b-b5a5-6b9d330d085b");
    private static readonly Guid PackingMaterialTypeId = new("2ada8bc1-88f7-42a7-8914-c2bdbf6a1fb4");
    private static readonly Guid PalletTypeId = new("b32d37aa-86d2-49ca-a233-bccd26b950b0");
    /// <summary>
    /// Seeded production systems by code. Each test takes its own: a supply's raw eggs are the one
    /// grade A raw-egg product of its system, and a second one would make the match ambiguous.
    /// </summary>
    private static readonly Dictionary<string, Guid> Systems = new()
    {
        ["1"] = new("0bd5ca39-2d49-4a13-a272-00b17d92e2d2"), ["2"] = new("0b895690-9c81-48ea-a8c0-8209c86b3baa"),
        ["3"] = new("1ff59cca-cda7-49c8-aad9-bceb0e667323"), ["0"] = new("22d00a39-55a7-40c9-9b3d-725ee3cc0e26"),
    };

    /// <summary>The includes ProductionRunPage and the increment read, plus what a save needs back.</summary>
    private static readonly string[] RunIncludes =
    [
        "EggGrader", "PackingCenterLocation", "OriginLocation", "DestinationLocation", "ProductionRunStatus",
        "ProductionBatches", "ProductionBatches.PackingCenterLocation", "ProductionRunProducts",
        "ProductionRunProducts.ProductPackaging", "ProductionRunSupplies", "ProductionRunSupplies.ProductionRunSupplyStatus",
    ];

    /// <summary>
    /// Bundles the connection and master data for the helpers; tests use with to swap Warehouse or
    /// Producer and reuse everything else.
    /// </summary>
    private sealed record World(ApiClient Api, EntityEventStore Events, Series Series, Location PackingCentre, Location Warehouse,
        EggGrader Grader, Product Packed, BOM Bom, ProductPackaging Packaging, Product RawEgg, EggProductionSystem System, string Producer);

    /// <summary>Master data a production needs, created through the hub with a unique tag.</summary>
    private async Task<World> CreateWorldAsync(string tag, string systemCode, decimal labels = 1)
    {
        // The producer code starts with the system code, for example "1PT1234" for system "1".
        var producer = $"{systemCode}PT1234";
        // Each world gets its own connection and event store, which every service created below
        // shares.
        var (api, events) = await server.ConnectAsync();
        // The tag becomes the series code, and that code feeds batch codes, trade lot codes,
        // supplier codes and pallet label codes later on.
        var series = (await new ApiSeriesService(api, events).AddAsync(new Series { Code = tag, Name = tag, Active = true }))!;
        var locations = new ApiLocationService(api, events);
        var packingCentre = await locations.AddAsync(new Location { Code = $"{tag}-PC", Name = "Packing centre", TypeId = PackingCentreTypeId,
            ParentId = Location.ProductionId, PackingCentreCode = "PT123", Active = true });
        var warehouse = await locations.AddAsync(new Location { Code = $"{tag}-WH", Name = "Warehouse", TypeId = LocationType.WarehouseId,
            ParentId = Location.ProductionId, Active = true, CanReceiveEggs = true, CanStoreFinishedProducts = true, CanSupplyProductionComponents = true });
        // 2 tracks in one group, both feeding lanes 1 and 2.
        var grader = (await new ApiEggGraderService(api, events).AddAsync(new EggGrader { Code = $"{tag}-EG", Name = "Grader", NumTracks = 2,
            NumLanes = 2, TrackGroupLaneMappingStr = "1,2", PackingCenterLocationId = packingCentre.Id }))!;
        // Picks the seeded system by Id from the full list; Single fails if the Id is not seeded.
        var system = (await new ApiEggProductionSystemService(api).GetAllAsync()).Single(s => s.Id == Systems[systemCode]);

        var products = new ApiProductService(api, events);
        var rawEgg = await products.AddAsync(new Product { Reference = $"{tag}-RAW", Name = "Raw eggs", ProductTypeId = ProductType.RawEggId,
            UOMId = UOM.BaseUnitId, ActivityStatusId = ActivityStatus.ActiveId, StockTrackingTypeId = LotTrackingId,
            EggGradeId = EggGrade.AId, EggProductionSystemId = system.Id, ExpirationDays = 28 });
        // Packing materials: a box on the BOM (counted per egg) and a label on the packaging.
        var (box, label) = (await products.AddAsync(Material($"{tag}-BOX")), await products.AddAsync(Material($"{tag}-LBL")));
        // The GTIN ends with the system code, so each test's packaging has a GTIN of its own on
        // the shared server.
        var gtin = $"560000000000{systemCode}";
        await products.AddAsync(new Product { Reference = $"{tag}-M6", Name = "Eggs M x6", ProductTypeId = ProductType.PackagedEggId,
            UOMId = UOM.BaseUnitId, ActivityStatusId = ActivityStatus.ActiveId, StockTrackingTypeId = LotTrackingId,
            BOMs = [new BOM { Name = "M x6", FreshEggQuantity = 1, ActivityStatusId = ActivityStatus.ActiveId,
                Lines = [new BOMLine { LineNumber = 1, ProductId = box.Id, ProductQuantity = 1, UOMId = UOM.BaseUnitId }] }],
            ProductPackagings = [new ProductPackaging { Name = "Box 6", Quantity = 6, GTIN = gtin,
                ProductPackagingLines = [new ProductPackagingLine { LineNumber = 1, ProductId = label.Id, Quantity = labels, UOMId = UOM.BaseUnitId }] }] });
        // Read back by reference with its BOMs and packagings, so the world holds the server-side
        // BOM and packaging; Single works because one of each was created.
        var packed = await products.FindByReferenceAsync($"{tag}-M6",
            ["ProductType", "UOM", "StockTrackingType", "BOMs", "BOMs.Lines", "ProductPackagings"]);
        return new World(api, events, series, packingCentre, warehouse, grader, packed, packed.BOMs!.Single(),
            packed.ProductPackagings!.Single(), rawEgg, system, producer);
    }

    /// <summary>
    /// Packing materials use the no-tracking stock type, unlike the lot-tracked raw and packed
    /// eggs.
    /// </summary>
    private static Product Material(string reference) => new() { Reference = reference, Name = reference, ProductTypeId = PackingMaterialTypeId,
        UOMId = UOM.BaseUnitId, ActivityStatusId = ActivityStatus.ActiveId, StockTrackingTypeId = NoTrackingId };

    /// <summary>A complete batch, numbered by the server's lot sequence counter.</summary>
    private static async Task<ProductionBatch> CreateBatchAsync(World w, DateTime day)
    {
        // The number comes from the server's counter for this series, packing centre and day;
        // consecutive calls give consecutive numbers, which
        // Documents_GiveNewLotsCodesAndSequenceNumbers asserts.
        var sequence = await new ApiLotSequenceCounterService(w.Api, w.Events).GetNextSequenceNumberAsync(w.Series.Id, w.PackingCentre.Id, day);
        // With sequence 1 the batch code is "PR1-L001" for tag PR1, and the best-before date is 27
        // days after the production day.
        var saved = await new ApiProductionBatchService(w.Api, w.Events).SaveAsync(new ProductionBatch
        {
            Series = w.Series, PackingCenterLocation = w.PackingCentre, EggProductionSystem = w.System, ProductionDate = day,
            StartDateTime = day, LotSequenceNumber = sequence, BatchCode = $"{w.Series.Code}-L{sequence:000}",
            TradeLotCode = $"T-{w.Series.Code}", EggProducerCode = w.Producer, LayDate = day.AddDays(-1), BestBeforeDate = day.AddDays(27),
        });
        // The server returns the row without its navigations; a run save validates the batch's packing centre.
        saved.PackingCenterLocation = w.PackingCentre;
        return saved;
    }

    /// <summary>A draft production order (OP) for the packed product, on the given batch.</summary>
    private static async Task<Document> CreateProductionOrderAsync(World w, ProductionBatch batch, DateTime day)
    {
        // Picks the OP document type by its static Id from all types.
        var type = (await new ApiDocumentTypeService(w.Api).GetAllAsync()).Single(t => t.Id == DocumentType.OPId);
        var draft = await new ApiDocumentStatusService(w.Api).FindByCodeAsync("draft");
        // The batch link starts at quantity 0; counting packs on a run raises it, as the first
        // production-run test checks.
        return await new ApiDocumentService(w.Api, w.Events).SaveDocumentAsync(new Document
        {
            DocumentType = type, DocumentStatus = draft, Series = w.Series, Date = day, OriginLocation = w.Warehouse,
            DestinationLocation = w.Warehouse, EggGrader = w.Grader, Product = w.Packed, BOM = w.Bom, ProductPackaging = w.Packaging,
            QuantityPlanned = 100, DocumentProductionBatches = [new DocumentProductionBatch { ProductionBatchId = batch.Id, Quantity = 0 }],
        });
    }

    /// <summary>
    /// A finished RM receipt of raw eggs into the warehouse on a new pallet, whose allocation carries
    /// a new hatchery lot with neither Id nor code, as the reception screen sends it; with the
    /// packing material given, if any.
    /// </summary>
    private static async Task<Document> ReceiveRawEggsAsync(World w, DateTime layDate, PackagingMaterialAllocation? packing = null)
    {
        // Reloaded with its type, UOM and tracking type, so the line and allocation can carry the
        // UOM.
        var rawEgg = await new ApiProductService(w.Api, w.Events).FindByIdAsync(w.RawEgg.Id!.Value, ["ProductType", "UOM", "StockTrackingType"]);
        // The hatchery lot type is found by its code among all lot types.
        var hatchery = (await new ApiLotTypeService(w.Api, w.Events).GetAllAsync()).Single(t => t.Code == "hatchery");
        var supplier = (await new ApiSupplierService(w.Api).AddAsync(new Supplier { Code = $"{w.Series.Code}-S", Name = "Farm" }))!;
        // The receipt is saved already finished, putting 360 raw eggs on one new pallet in the
        // world's warehouse.
        return await new ApiDocumentService(w.Api, w.Events).SaveDocumentAsync(new Document
        {
            DocumentType = (await new ApiDocumentTypeService(w.Api).GetAllAsync()).Single(t => t.Id == DocumentType.RMId),
            DocumentStatus = await new ApiDocumentStatusService(w.Api).FindByCodeAsync("finished"),
            Series = w.Series, Date = DateTime.Today, Supplier = supplier, DestinationLocation = w.Warehouse,
            DocumentLines = [new DocumentLine { DocumentLineType = DocumentLineType.Detail, Product = rawEgg, UOM = rawEgg.UOM, Quantity = 360,
                DocumentLineAllocations = [new DocumentLineAllocation { Product = rawEgg, UOM = rawEgg.UOM, Quantity = 360, DestinationLocation = w.Warehouse,
                    DestinationHandlingUnit = new HandlingUnit { HandlingUnitTypeId = PalletTypeId },
                    Lot = new Lot { LotType = hatchery, Series = w.Series, Product = rawEgg, LayDate = layDate, EggProducerCode = w.Producer } }] }],
            PackagingMaterialAllocations = packing == null ? null : [packing],
        });
    }

    [Fact]
    public async Task ProductionRun_SavedFoundSuppliedCountedByGtinAndFinished()
    {
        var w = await CreateWorldAsync("PR1", "1");
        var day = DateTime.Today;
        var batch = await CreateBatchAsync(w, day);
        var order = await CreateProductionOrderAsync(w, batch, day);
        // Loaded once and reused for both the in_progress and the finished status.
        var statuses = await new ApiProductionRunStatusService(w.Api).GetAllAsync();
        var runs = new ApiProductionRunService(w.Api);

        // A run on the world's grader with one product line on lane 1, tied to the OP and the
        // batch; it has no supplies yet.
        var saved = await runs.SaveAsync(new ProductionRun
        {
            Date = day, StartDateTime = DateTime.Now, EggGrader = w.Grader, PackingCenterLocation = w.PackingCentre,
            OriginLocation = w.Warehouse, DestinationLocation = w.Warehouse, LayDate = day.AddDays(-1),
            ProductionRunStatus = statuses.Single(s => s.Code == "in_progress"), ProductionBatches = [batch],
            ProductionRunProducts = [new ProductionRunProduct { Product = w.Packed, BOM = w.Bom, ProductPackaging = w.Packaging,
                ProductionOrderDocument = order, PlannedQuantity = 100, LanesStr = "1" }],
        });
        Assert.NotNull(saved.Id);

        // Found as unfinished, by grader and in the list ProductionRuns.razor shows.
        Assert.Equal(saved.Id, (await runs.FindUnfinishedByEggGraderIdAsync(w.Grader.Id!.Value))?.Id);
        Assert.Contains(await runs.GetUnfinishedAsync(["EggGrader", "EggGrader.PackingCenterLocation", "EggProductionSystem", "ProductionRunStatus"]),
            r => r.Id == saved.Id);

        // Supply: raw eggs received into the run's origin, fed by a loader on zone 1.
        await ReceiveRawEggsAsync(w, day.AddDays(-1));
        // Reloaded with RunIncludes before editing, so the save receives the navigations it checks
        // back.
        var run = (await runs.FindByIdAsync(saved.Id!.Value, RunIncludes))!;
        run.ProductionRunSupplies = [new ProductionRunSupply { InfeedTypeCode = InfeedTypeCode.Loader, ZonesStr = "1",
            EggProducerTypeCode = EggProducerTypeCode.External, EggProductionSystem = w.System, EggProducerCode = w.Producer, LayDate = day.AddDays(-1),
            ProductionRunSupplyStatus = (await new ApiProductionRunSupplyStatusService(w.Api).GetAllAsync()).Single(s => s.Code == "active") }];
        await runs.SaveAsync(run);
        // The added supply persisted as the run's only one.
        Assert.Single((await runs.FindByIdAsync(saved.Id.Value, RunIncludes))!.ProductionRunSupplies!);

        // Count one box by the packaging GTIN: the OP's quantity produced goes up.
        await runs.IncrementProductionRunProductQuantityByEggGraderIdAsync(w.Grader.Id.Value, w.Packaging.GTIN!);
        // Reloaded with the OP includes, so the batch links and lines come back with the order.
        var counted = await new ApiDocumentService(w.Api, w.Events).FindByIdAsync(order.Id!.Value, DocumentUtil.DocumentOPIncludes);
        Assert.Equal(1, counted!.QuantityProduced);
        // The batch link created at 0 now reads 1, as does the run's product line below.
        Assert.Equal(1, Assert.Single(counted.DocumentProductionBatches!).Quantity);
        Assert.Equal(1, Assert.Single((await runs.FindByIdAsync(saved.Id.Value, RunIncludes))!.ProductionRunProducts!).Quantity);

        // Finish: no longer unfinished.
        run = (await runs.FindByIdAsync(saved.Id.Value, RunIncludes))!;
        // Moving the run to the finished status with an end time takes it out of both unfinished
        // lookups.
        run.ProductionRunStatus = statuses.Single(s => s.Code == "finished");
        run.EndDateTime = DateTime.Now;
        await runs.SaveAsync(run);
        Assert.Null(await runs.FindUnfinishedByEggGraderIdAsync(w.Grader.Id.Value));
        Assert.DoesNotContain(await runs.GetUnfinishedAsync(), r => r.Id == saved.Id);
    }

    [Fact]
    public async Task ProductionRun_CountsByGtinConsumingFromTheOriginWarehouseOnly()
    {
        // labels: 2 makes the packaging line consume two labels per pack, which the
        // ProductAndPackaging check below relies on.
        var world = await CreateWorldAsync("PR3", "3", labels: 2);
        var extra = await new ApiLocationService(world.Api, world.Events).AddAsync(new Location { Code = "PR3-WH2", Name = "Warehouse 2",
            TypeId = LocationType.WarehouseId, ParentId = Location.ProductionId, Active = true, CanReceiveEggs = true });
        // The same raw eggs in a second warehouse, which the run does not take from. Stock of every
        // warehouse lists them by Id, so the run's origin is the one listed last.
        var (w, second) = string.CompareOrdinal(extra.Id.ToString(), world.Warehouse.Id.ToString()) > 0
            ? (world with { Warehouse = extra }, world.Warehouse) : (world, extra);
        var day = DateTime.Today;
        var batch = await CreateBatchAsync(w, day);
        var order = await CreateProductionOrderAsync(w, batch, day);
        // The second warehouse is stocked first, with the same raw eggs, producer and lay date as
        // the origin.
        await ReceiveRawEggsAsync(w with { Warehouse = second }, day.AddDays(-1));
        await ReceiveRawEggsAsync(w, day.AddDays(-1));
        var runs = new ApiProductionRunService(w.Api);
        var active = (await new ApiProductionRunSupplyStatusService(w.Api).GetAllAsync()).Single(s => s.Code == "active");
        var saved = await runs.SaveAsync(new ProductionRun
        {
            Date = day, StartDateTime = DateTime.Now, EggGrader = w.Grader, PackingCenterLocation = w.PackingCentre,
            OriginLocation = w.Warehouse, DestinationLocation = w.Warehouse, LayDate = day.AddDays(-1),
            ProductionRunStatus = (await new ApiProductionRunStatusService(w.Api).GetAllAsync()).Single(s => s.Code == "in_progress"),
            ProductionBatches = [batch], ProductionRunProducts = [new ProductionRunProduct { Product = w.Packed, BOM = w.Bom,
                ProductPackaging = w.Packaging, ProductionOrderDocument = order, PlannedQuantity = 100, LanesStr = "1" }],
            ProductionRunSupplies = [new ProductionRunSupply { InfeedTypeCode = InfeedTypeCode.Loader, ZonesStr = "1",
                EggProducerTypeCode = EggProducerTypeCode.External, EggProductionSystem = w.System, EggProducerCode = w.Producer, LayDate = day.AddDays(-1),
                ProductionRunSupplyStatus = active }],
        });

        // Three packs of 6 counted by GTIN on the run's grader.
        for (var i = 0; i < 3; i++)
            await runs.IncrementProductionRunProductQuantityByEggGraderIdAsync(w.Grader.Id!.Value, w.Packaging.GTIN!);
        // A GTIN that differs from this world's packaging GTIN throws, and the counts asserted
        // below stay at 3.
        await Assert.ThrowsAnyAsync<Exception>(() => runs.IncrementProductionRunProductQuantityByEggGraderIdAsync(w.Grader.Id!.Value, "5609999999999"));

        var counted = (await new ApiDocumentService(w.Api, w.Events).FindByIdAsync(order.Id!.Value, DocumentUtil.DocumentOPIncludes))!;
        Assert.Equal(3, counted.QuantityProduced);
        Assert.Equal(3, Assert.Single(counted.DocumentProductionBatches!).Quantity);
        // The finished-product line holds the batch's 3 packs, however often the order was saved.
        Assert.Equal(3, counted.DocumentLines!.Single(l => l.DocumentLineType == DocumentLineType.FinishedProduct).Quantity);
        var eggs = Assert.Single(counted.DocumentLines!.Single(l => l.DocumentLineType == DocumentLineType.EggInputComponent).DocumentLineAllocations!);
        // 18 eggs = 3 packs × 6, all drawn from the origin warehouse in one allocation.
        Assert.Equal((18m, w.Warehouse.Id), (eggs.Quantity, eggs.OriginLocationId));
        // The box per egg (3 × 6) and the packaging line's 2 labels per pack.
        Assert.Equal(new Dictionary<string, decimal> { ["PR3-BOX"] = 18, ["PR3-LBL"] = 6 }, counted.DocumentLines!
            .Where(l => l.DocumentLineType == DocumentLineType.ProductAndPackaging).ToDictionary(l => l.Product!.Reference!, l => l.Quantity));
        var inventory = new ApiInventoryService(w.Api);
        async Task<decimal> AvailableAsync(Location at) =>
            (await inventory.GetStockLevelsAsync(new InventoryFilter { LocationId = at.Id, ProductId = w.RawEgg.Id })).Sum(s => s.Available);
        // The origin holds 360 − 18 = 342 available raw eggs, while the second warehouse keeps its
        // full 360.
        Assert.Equal((342m, 360m), (await AvailableAsync(w.Warehouse), await AvailableAsync(second)));

        // Two accumulators join the stock: the next pack's 6 eggs are split in three, 2 per source.
        var run = (await runs.FindByIdAsync(saved.Id!.Value, RunIncludes))!;
        // Each accumulator is an internal supply fed from a new pavillion location that carries
        // the world's producer code.
        foreach (var code in new[] { "PR3-PV1", "PR3-PV2" })
            run.ProductionRunSupplies!.Add(new ProductionRunSupply { InfeedTypeCode = InfeedTypeCode.Accumulator, ZonesStr = "1",
                EggProducerTypeCode = EggProducerTypeCode.Internal, EggProductionSystem = w.System, LayDate = day, ProductionRunSupplyStatus = active,
                Pavillion = await new ApiLocationService(w.Api, w.Events).AddAsync(new Location { Code = code, Name = code,
                    TypeId = LocationType.WarehouseId, ParentId = Location.ProductionId, EggProducerCode = w.Producer, Active = true }) });
        await runs.SaveAsync(run);
        // One more pack after the accumulators join the supply.
        await runs.IncrementProductionRunProductQuantityByEggGraderIdAsync(w.Grader.Id!.Value, w.Packaging.GTIN!);
        counted = (await new ApiDocumentService(w.Api, w.Events).FindByIdAsync(order.Id!.Value, DocumentUtil.DocumentOPIncludes))!;
        // The egg input line grows from 18 to 18 + 6 = 24.
        Assert.Equal(24, counted.DocumentLines!.Single(l => l.DocumentLineType == DocumentLineType.EggInputComponent).Quantity);
    }

    [Fact]
    public async Task Documents_GiveNewLotsCodesAndSequenceNumbers()
    {
        var w = await CreateWorldAsync("LT2", "2");
        var day = DateTime.Today;
        var lots = new ApiLotService(w.Api, w.Events);

        // A receipt whose allocation carries a new hatchery lot without Id or code, and whose packing
        // material goes onto a new pallet of its own, numbered after the eggs' pallet.
        var layDate = day.AddDays(-2);
        // The world's box is looked up again with its type, UOM and tracking type to go on the
        // receipt's packaging allocation.
        var box = await new ApiProductService(w.Api, w.Events).FindByReferenceAsync("LT2-BOX", ["ProductType", "UOM", "StockTrackingType"]);
        var receipt = await ReceiveRawEggsAsync(w, layDate, new PackagingMaterialAllocation { Product = box, UOM = box.UOM, Quantity = 1,
            StockMovementType = StockMovementType.UsePackaging, OriginLocation = w.Warehouse, DestinationHandlingUnit = new HandlingUnit { HandlingUnitTypeId = PalletTypeId } });
        Assert.NotNull(receipt.Id);
        var packing = (await new ApiDocumentService(w.Api, w.Events).FindByIdAsync(receipt.Id.Value, ["PackagingMaterialAllocations.DestinationHandlingUnit"]))!;
        // The label code joins the series code LT2, the warehouse code LT2-WH, the day as yyMMdd
        // and a four-digit counter, which reads 0002 here.
        Assert.Equal($"LT2LT2-WH{day:yyMMdd}0002", Assert.Single(packing.PackagingMaterialAllocations!).DestinationHandlingUnit?.LabelCode);
        // The raw-egg product has exactly one lot: the hatchery lot the receipt created from the
        // allocation that had no Id or code.
        var hatchery = Assert.Single(await lots.GetAllAsync(new LotFilter { ProductId = w.RawEgg.Id }));
        // The code the server gave the lot matches LotUtil.GenerateHatcheryCode for the series
        // code, the lay date and the producer.
        Assert.Equal(LotUtil.GenerateHatcheryCode("LT2", layDate, w.Producer), hatchery.Code);

        // A complete batch on an OP yields its finished-product lot with the batch's code and number.
        var first = await CreateBatchAsync(w, day);
        var batch = await CreateBatchAsync(w, day);
        Assert.Equal(first.LotSequenceNumber + 1, batch.LotSequenceNumber);
        // Saving the OP on the second batch is what creates the finished-product lot checked
        // below.
        await CreateProductionOrderAsync(w, batch, day);
        // Single: only the second batch has an OP, so only it has a finished-product lot for the
        // packed product.
        var finished = Assert.Single(await lots.GetAllAsync(new LotFilter { ProductId = w.Packed.Id, LotTypeId = LotType.FinishedProductId },
            ["TradeLot"]));
        Assert.Equal(batch.BatchCode, finished.Code);
        Assert.Equal(batch.LotSequenceNumber, finished.SequenceNumber);
        Assert.Equal(batch.TradeLotCode, finished.TradeLot?.Code);
    }

    [Fact]
    public async Task ProductionRunPage_ReturnsTheQuantityEnteredOfASuppliedPallet()
    {
        var w = await CreateWorldAsync("RT0", "0");
        var day = DateTime.Today;
        // The line location becomes the run's origin, so supplying moves a pallet from the
        // warehouse to the line.
        var line = (await new ApiLocationService(w.Api, w.Events).AddAsync(new Location { Code = "RT0-LN", Name = "Line",
            TypeId = LocationType.WarehouseId, ParentId = Location.ProductionId, Active = true }))!;
        // A handheld terminal on the world's series, which TerminalContext connects as.
        var handheld = (await new ApiTerminalService(w.Api, w.Events).AddAsync(new Terminal { Code = "RT0", Name = "RT0 handheld",
            TerminalTypeId = TerminalTests.HandheldTypeId, SeriesId = w.Series.Id, Active = true }))!;
        await ReceiveRawEggsAsync(w, day.AddDays(-1));
        var inventory = new ApiInventoryService(w.Api);
        // After the first receipt the warehouse holds a single stock level, so Single yields that
        // pallet.
        var pallet = (await inventory.GetStockLevelsAsync(new InventoryFilter { LocationId = w.Warehouse.Id })).Single().HandlingUnit;
        await ReceiveRawEggsAsync(w with { Producer = "0PT9999" }, day.AddDays(-1)); // a pallet from another producer
        // The second pallet is the stock level whose handling unit differs from the first
        // pallet's.
        var other = (await inventory.GetStockLevelsAsync(new InventoryFilter { LocationId = w.Warehouse.Id }))
            .Single(l => l.HandlingUnit.Id != pallet.Id).HandlingUnit;
        // The run has no product lines; its one loader supply is bound to the world's producer, so
        // the other pallet's producer differs.
        var run = await new ApiProductionRunService(w.Api).SaveAsync(new ProductionRun
        {
            Date = day, StartDateTime = DateTime.Now, EggGrader = w.Grader, PackingCenterLocation = w.PackingCentre, OriginLocation = line,
            DestinationLocation = w.Warehouse, LayDate = day.AddDays(-1), ProductionBatches = [await CreateBatchAsync(w, day)],
            ProductionRunStatus = (await new ApiProductionRunStatusService(w.Api).GetAllAsync()).Single(s => s.Code == "in_progress"),
            ProductionRunSupplies = [new ProductionRunSupply { InfeedTypeCode = InfeedTypeCode.Loader, ZonesStr = "1",
                EggProducerTypeCode = EggProducerTypeCode.External, EggProductionSystem = w.System, EggProducerCode = w.Producer, LayDate = day.AddDays(-1),
                ProductionRunSupplyStatus = (await new ApiProductionRunSupplyStatusService(w.Api).GetAllAsync()).Single(s => s.Code == "active") }],
        });

        await using (var supplying = new TerminalContext(server.Port, handheld.Id))
        {
            // The page is rendered for the run's Id and waits for its replenishment component
            // before scanning.
            supplying.Render<ProductionRunPage>(("Id", run.Id!.Value));
            await supplying.WaitForAsync<ProductionReplenishmentComponent>();
            await supplying.ScanAsync(pallet.LabelCode!); // supplied: the whole pallet to the line
            await supplying.Layout.WaitForAssertionAsync(() => Assert.Contains("Movimento de entrada realizado com sucesso.", supplying.Layout.Markup));
            await supplying.Bunit.DisposeComponentsAsync(); // left: no more replenishment refreshes
            // With the components disposed, no event handlers remain registered on this context.
            Assert.Equal(0, supplying.EventHandlers);
        }

        // After a reload (the page's own refresh runs off bUnit's dispatcher and does not re-render here).
        await using var terminal = new TerminalContext(server.Port, handheld.Id);
        terminal.Render<ProductionRunPage>(("Id", run.Id.Value));
        // Waits until the replenishment model shows 360, the whole supplied pallet now on the
        // line.
        await terminal.Layout.WaitForAssertionAsync(() =>
            Assert.Equal(360, terminal.Layout.FindComponent<ProductionReplenishmentComponent>().Instance.ProductionReplenishmentModel.Stock));
        await terminal.ScanAsync(other.LabelCode!); // another producer than the supplied line: refused
        await terminal.Layout.WaitForAssertionAsync(() => Assert.Contains("O produtor não pode ser diferente do definido para esta produção", terminal.Layout.Markup));
        // Scanning the supplied pallet again opens the movement dialog that returns eggs.
        await terminal.ScanAsync(pallet.LabelCode!); // rescanned: returned
        var dialog = await terminal.WaitForAsync<ProductionMovementDialog>();
        // Sets the dialog's numeric field to 100 through its ValueChanged callback, as typing a
        // value would.
        await dialog.InvokeAsync(() => dialog.FindComponent<MudNumericField<decimal>>().Instance.ValueChanged.InvokeAsync(100m));
        await TerminalTests.ClickAsync(terminal.Layout, ".mud-dialog button", "Confirmar");
        await terminal.Layout.WaitForAssertionAsync(() => Assert.Contains("Movimento de saida realizado com sucesso.", terminal.Layout.Markup));

        var levels = await inventory.GetStockLevelsAsync(new InventoryFilter { HandlingUnitId = pallet.Id });
        decimal At(Location location) => levels.Where(l => l.Location.Id == location.Id).Sum(l => l.Quantity);
        // 100 eggs went back to the warehouse and 360 − 100 = 260 stay on the line.
        Assert.Equal((100m, 260m), (At(w.Warehouse), At(line)));
        // The refused pallet from the other producer never reached the line.
        Assert.Equal(0m, (await inventory.GetStockLevelsAsync(new InventoryFilter { HandlingUnitId = other.Id })).Where(l => l.Location.Id == line.Id).Sum(l => l.Quantity));
    }
}
