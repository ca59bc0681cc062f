/*
 * Every test gets a new instance and with it a fresh SQLite file. The constructor seeds units,
 * locations, products, document types and statuses, plus the mappings that decide which
 * type-and-status pairs move stock. The tests then compare DBInventoryRepository's levels,
 * history, balance and handling-unit lookups with hand-computed quantities. Seeded and later data
 * are saved and the change tracker is cleared, so the repository reads rows back from the file.
 * Dispose clears the SQLite pools before deleting the file.
 */
using Data.Entities.Enums;
using Microsoft.EntityFrameworkCore;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.Data.Enums;
using Shared.Data.Filters;
using Shared.Data.ValueObjects;
using Shared.DB.Repositories;

namespace Backend.Tests;

/// <summary>
/// DBInventoryRepository over a SQLite file. Shared setup: a confirmed receipt puts 1 box (factor
/// 10) of P into A on handling unit HU (plus 50 units of packaging material M), then a confirmed
/// transfer moves 4 of P from HU in A to B.
/// </summary>
public sealed class InventoryRepositoryTests : IDisposable
{
    /// <summary>
    /// A unique file per instance, so each test starts from an empty database.
    /// </summary>
    private readonly string _path = Path.Combine(Path.GetTempPath(), $"inventory-{Guid.NewGuid():N}.db");
    private readonly AppDbContext _db;
    private readonly DBInventoryRepository _repository;

    /// <summary>
    /// Ids for test-only document types and for a shipped status. Being static, they are shared by
    /// all tests, which works because each test has its own database.
    /// </summary>
    private static readonly Guid Receipt = Guid.NewGuid(), Transfer = Guid.NewGuid(), Shipped = Guid.NewGuid();
    /// <summary>
    /// _unit takes the base-unit id with factor 1. _box has factor 10, so 1 box is stored as 10
    /// base units.
    /// </summary>
    private readonly UOM _unit = new() { Id = UOM.BaseUnitId, Name = "unit", Factor = 1, IsSystemBaseUnit = true };
    private readonly UOM _box = new() { Name = "box", Factor = 10 };
    private readonly Location _a = new() { Code = "A", Name = "A" }, _b = new() { Code = "B", Name = "B" };
    private readonly Product _p = new() { Name = "P" }, _m = new() { Name = "M" };
    private readonly ProductPackaging _pk = new() { Name = "PK", Quantity = 10 };
    private readonly HandlingUnit _hu = new() { LabelCode = "HU1" };
    /// <summary>
    /// Day1 dates the receipt and Day2 the transfer; the history order depends on these dates.
    /// </summary>
    private static readonly DateTime Day1 = new(2026, 1, 1), Day2 = new(2026, 1, 2);

    public InventoryRepositoryTests()
    {
        _db = new AppDbContext(new DbContextOptionsBuilder<AppDbContext>().UseSqlite($"Data Source={_path}").Options);
        // EnsureCreated builds the schema straight from the model, without running migrations.
        _db.Database.EnsureCreated();

        _db.AddRange(_unit, _box, _a, _b, _p, _m, _hu);
        _pk.Product = _p;
        _db.Add(_pk);
        // Each mapping says whether a document type in a given status moves stock in, out, or
        // both. Open documents move nothing. A confirmed receipt moves stock in only, and a
        // confirmed transfer moves it both ways. An EC order moves stock out only once shipped.
        _db.AddRange(
            new DocumentStatus { Id = DocumentStatus.OpenId, Code = "open" },
            new DocumentStatus { Id = DocumentStatus.ConfirmedId, Code = "confirmed" },
            new DocumentStatus { Id = Shipped, Code = "shipped" },
            new DocumentType { Id = Receipt, Code = "GR", OperationTypeCode = OperationTypeCode.Incoming },
            new DocumentType { Id = Transfer, Code = "TR", OperationTypeCode = OperationTypeCode.Internal },
            new DocumentType { Id = DocumentType.ECId, Code = "EC", OperationTypeCode = OperationTypeCode.Outgoing },
            Mapping(Receipt, DocumentStatus.OpenId, false, false), Mapping(Receipt, DocumentStatus.ConfirmedId, true, false),
            Mapping(Transfer, DocumentStatus.OpenId, false, false), Mapping(Transfer, DocumentStatus.ConfirmedId, true, true),
            Mapping(DocumentType.ECId, DocumentStatus.OpenId, false, false), Mapping(DocumentType.ECId, Shipped, false, true));

        // 1 box, that is 10 base units of P, arrives in A on HU; a receipt has no origin.
        var receipt = AddDocument(Receipt, DocumentStatus.ConfirmedId, Day1, null, _a, 1, _box, toHu: _hu);
        // M enters as a receipt allocation without a document line: 50 base units into A. The
        // per-product totals in A later show these 50.
        _db.Add(new PackagingMaterialAllocation { Document = receipt, Product = _m, UOM = _unit, Quantity = 50, BaseQuantity = 50, UOMFactor = 1, DestinationLocation = _a });
        // 4 units of P leave HU in A for B with no destination handling unit. A keeps 6 on HU, and
        // B's level has no handling unit.
        AddDocument(Transfer, DocumentStatus.ConfirmedId, Day2, _a, _b, 4, _unit, fromHu: _hu);
        _db.SaveChanges();
        // Clearing the tracker detaches every seeded object. Reads then come from SQLite, and
        // AddLater refers to the seeded rows by id only.
        _db.ChangeTracker.Clear();
        _repository = new DBInventoryRepository(_db);
    }

    private static DocumentTypeDocumentStatusMapping Mapping(Guid type, Guid status, bool incoming, bool outgoing) =>
        new() { DocumentTypeId = type, DocumentStatusId = status, MovesIncoming = incoming, MovesOutgoing = outgoing };

    /// <summary>A document with one line of P and one allocation of the same quantity.</summary>
    private Document AddDocument(Guid type, Guid status, DateTime date, Location? from, Location? to, decimal quantity, UOM uom,
        HandlingUnit? fromHu = null, HandlingUnit? toHu = null)
    {
        var document = new Document { DocumentTypeId = type, DocumentStatusId = status, Date = date };
        // BaseQuantity is quantity times the unit's factor: 1 box gives 10, and 4 units give 4.
        var line = new DocumentLine { Document = document, Product = _p, UOM = uom, Quantity = quantity, BaseQuantity = quantity * uom.Factor, UOMFactor = uom.Factor };
        _db.AddRange(document, line, new DocumentLineAllocation
        {
            Document = document, DocumentLine = line, Product = _p, ProductPackaging = _pk, UOM = uom, Quantity = quantity,
            BaseQuantity = quantity * uom.Factor, UOMFactor = uom.Factor, OriginLocation = from, DestinationLocation = to,
            OriginHandlingUnit = fromHu, DestinationHandlingUnit = toHu,
        });
        return document;
    }

    /// <summary>Adds a document in a later step, with entities attached by id only.</summary>
    private void AddLater(Guid type, Guid status, DateTime date, decimal quantity, Guid? from, Guid? to, Guid? fromHu = null, Guid? toHu = null)
    {
        var document = new Document { DocumentTypeId = type, DocumentStatusId = status, Date = date };
        // Always in base units with factor 1, so Quantity and BaseQuantity are equal.
        var line = new DocumentLine { Document = document, ProductId = _p.Id, UOMId = _unit.Id, Quantity = quantity, BaseQuantity = quantity, UOMFactor = 1 };
        _db.AddRange(document, line, new DocumentLineAllocation
        {
            Document = document, DocumentLine = line, ProductId = _p.Id, ProductPackagingId = _pk.Id, UOMId = _unit.Id, Quantity = quantity,
            BaseQuantity = quantity, UOMFactor = 1, OriginLocationId = from, DestinationLocationId = to,
            OriginHandlingUnitId = fromHu, DestinationHandlingUnitId = toHu,
        });
        _db.SaveChanges();
        _db.ChangeTracker.Clear();
    }

    private async Task<Dictionary<string, decimal>> QuantitiesByLocation() =>
        (await _repository.GetStockLevelsAsync(new InventoryFilter { ProductId = _p.Id })).ToDictionary(l => l.Location.Code, l => l.Quantity);

    [Fact]
    public async Task Receipt_and_transfer_give_6_in_A_and_4_in_B_in_base_units()
    {
        var levels = await _repository.GetStockLevelsAsync(new InventoryFilter { ProductId = _p.Id });
        // A holds the 10 received minus the 4 transferred, which is 6; B holds the 4.
        Assert.Equal(new Dictionary<string, decimal> { ["A"] = 6, ["B"] = 4 }, levels.ToDictionary(l => l.Location.Code, l => l.Quantity));
        var a = levels.Single(l => l.Location.Code == "A");
        // Levels are in base units: the unit is "unit" although the receipt was in boxes. With
        // nothing reserved, Available equals Quantity.
        Assert.Equal(("HU1", "PK", "unit", 6m), (a.HandlingUnit.LabelCode, a.ProductPackaging.Name, a.UOM.Name, a.Available));
        Assert.Null(levels.Single(l => l.Location.Code == "B").HandlingUnit);
        var raw = await _repository.GetRawStockLevelsAsync(new InventoryFilter { ProductId = _p.Id });
        // Two raw rows, whose base quantities add up to the 10 received.
        Assert.Equal((2, 10m), (raw.Count, raw.Sum(l => l.BaseQuantity)));

        // Restricted to A, the result is keyed by product id: P has 6 and M has 50.
        var inA = await _repository.GetCurrentStockForProductsAsync([_p.Id!.Value, _m.Id!.Value], new InventoryFilter { LocationId = _a.Id });
        Assert.Equal(new Dictionary<Guid, decimal> { [_p.Id!.Value] = 6, [_m.Id!.Value] = 50 }, inA);
        // Without a location filter, P is counted in all locations: 6 + 4 = 10.
        Assert.Equal(10, (await _repository.GetCurrentStockForProductsAsync([_p.Id!.Value]))[_p.Id!.Value]);

        var inB = await _repository.GetCurrentStockForProductsAndPackagingsAsync([_p.Id!.Value], new InventoryFilter { LocationId = _b.Id });
        // In B, P is grouped with its packaging PK, for a quantity of 4.
        Assert.Equal([new ProductQuantity(_p.Id!.Value, _pk.Id, 4)], inB);
        Assert.Single(await _repository.GetStockLevelsAsync(new InventoryFilter { HandlingUnitId = _hu.Id, LocationId = _a.Id }));
    }

    [Fact]
    public async Task A_document_in_a_status_that_moves_nothing_changes_no_stock()
    {
        var before = await QuantitiesByLocation();
        // A receipt of 7 into B is left open. The open mapping moves nothing, so the totals stay
        // the same.
        AddLater(Receipt, DocumentStatus.OpenId, Day2, 7, null, _b.Id);
        Assert.Equal(before, await QuantitiesByLocation());
        // A's history still holds only the receipt and the transfer.
        Assert.Equal(2, (await _repository.GetStockHistoryAsync(new InventoryFilter { ProductId = _p.Id, LocationId = _a.Id })).Count);
    }

    [Fact]
    public async Task History_of_A_lists_both_movements_in_date_order_with_running_total()
    {
        var history = await _repository.GetStockHistoryAsync(new InventoryFilter { LocationId = _a.Id, ProductId = _p.Id });

        Assert.Equal([Day1, Day2], history.Select(h => h.Date));
        Assert.Equal([StockMovementDirection.In, StockMovementDirection.Out], history.Select(h => h.Direction));
        // Running total for A: +10 in on Day1, then −4 out on Day2, which gives 6.
        Assert.Equal([10m, 6m], history.Select(h => h.Total));
        // The history keeps the document's own unit and quantity (1 box), while totals are in base
        // units. The out movement names B as its destination.
        Assert.Equal(("box", 1m, "B"), (history[0].UOM.Name, history[0].Quantity, history[1].ToLocation.Code));
    }

    [Fact]
    public async Task Balance_counts_an_open_EC_order_as_outgoing_and_its_allocation_as_reserved()
    {
        // An open EC order for 3 from HU in A. Its open mapping moves nothing, so the on-hand
        // stock is unchanged.
        AddLater(DocumentType.ECId, DocumentStatus.OpenId, Day2, 3, _a.Id, null, fromHu: _hu.Id);

        var balance = await _repository.GetStockBalanceAsync(_p.Id!.Value);
        Assert.NotNull(balance);
        // OnHand 10 spans both locations. The open order counts as 3 outgoing, and Forecasted
        // comes to 10 − 3 = 7.
        Assert.Equal((10m, 3m, 0m, 0m, 7m), (balance.OnHand, balance.Outgoing, balance.Incoming, balance.InTransit, balance.Forecasted));
        // An unknown product id returns null rather than a zero balance.
        Assert.Null(await _repository.GetStockBalanceAsync(Guid.NewGuid()));

        var a = (await _repository.GetStockLevelsAsync(new InventoryFilter { LocationId = _a.Id, ProductId = _p.Id })).Single();
        // A's quantity stays 6, while Available drops by the 3 allocated to the order.
        Assert.Equal((6m, 3m), (a.Quantity, a.Available));
    }

    [Fact]
    public async Task Handling_unit_is_found_where_it_has_stock_and_not_after_it_moves_out()
    {
        // HU1 is listed in A, where it holds 6. It is not listed in B, because the first transfer
        // had no destination handling unit.
        Assert.Equal(["HU1"], (await _repository.GetHandlingUnitsInLocationAsync(_a.Id!.Value)).Select(h => h.LabelCode));
        Assert.Empty(await _repository.GetHandlingUnitsInLocationAsync(_b.Id!.Value));

        // Moves the remaining 6 of P from HU in A to HU in B, leaving HU empty in A.
        AddLater(Transfer, DocumentStatus.ConfirmedId, Day2.AddDays(1), 6, _a.Id, _b.Id, _hu.Id, _hu.Id);

        // A handling unit follows its stock: with nothing left in A it drops out there and appears
        // in B.
        Assert.Empty(await _repository.GetHandlingUnitsInLocationAsync(_a.Id!.Value));
        Assert.Equal(["HU1"], (await _repository.GetHandlingUnitsInLocationAsync(_b.Id!.Value)).Select(h => h.LabelCode));
    }

    public void Dispose()
    {
        _db.Dispose();
        // SQLite connection pooling can keep the file open after the context is disposed. Clearing
        // the pools lets File.Delete remove it.
        Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
        File.Delete(_path);
    }
}
