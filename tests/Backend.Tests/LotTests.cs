/*
 * Every test instance creates its own SQLite file and schema. Tests open AppDbContext instances on
 * it through NewContext, so several contexts, even concurrent ones, share one database. The tests
 * cover the lot sequence counter service, lot filtering, syncing a deleted lot through
 * DBLotService, and DBProductionBatchService refusing an invalid batch. Seed adds a product type,
 * two products, two lot types and a packing centre, then clears tracking so later reads come from
 * the file.
 */
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.DB.Repositories;
using Shared.DB.Services;
using Shared.Events.Services;

namespace Backend.Tests;

/// <summary>
/// Lots, production batches and lot sequence numbers over a SQLite file.
/// </summary>
public sealed class LotTests : IDisposable
{
    /// <summary>
    /// A unique file per instance, so each test starts from an empty schema.
    /// </summary>
    private readonly string _path = Path.Combine(Path.GetTempPath(), $"lot-tests-{Guid.NewGuid():N}.db");

    public LotTests()
    {
        // This context is disposed right after EnsureCreated; the schema stays in the file for
        // later contexts.
        using var db = NewContext();
        db.Database.EnsureCreated();
    }

    public void Dispose()
    {
        // Pooled connections can hold the file open; clearing the pools lets File.Delete succeed.
        SqliteConnection.ClearAllPools();
        File.Delete(_path);
    }

    private AppDbContext NewContext() =>
        new(new DbContextOptionsBuilder<AppDbContext>().UseSqlite($"Data Source={_path}").Options);

    /// <summary>
    /// The service and its repository share the same context.
    /// </summary>
    private static DBLotSequenceCounterService CounterService(AppDbContext db) =>
        new(db, new DBLotSequenceCounterRepository(db));

    private sealed record Refs(Product Product, Product OtherProduct, LotType FinishedType, LotType HatcheryType,
        Location PackingCenter);

    private static Refs Seed(AppDbContext db)
    {
        // The fixed PackagedEggId lets both products point at this type by id before anything is
        // saved.
        var productType = new ProductType { Id = ProductType.PackagedEggId, Code = "PE", Name = "Packaged eggs" };
        var refs = new Refs(
            new Product { Name = "Eggs M x12", ProductTypeId = productType.Id },
            new Product { Name = "Eggs L x6", ProductTypeId = productType.Id },
            new LotType { Id = LotType.FinishedProductId, Code = "production" },
            new LotType { Id = LotType.RawEggId, Code = "hatchery" },
            new Location { Code = "PC1", Name = "Packing centre", PackingCentreCode = "PT123" });
        db.AddRange(productType, refs.Product, refs.OtherProduct, refs.FinishedType, refs.HatcheryType,
            refs.PackingCenter);
        db.SaveChanges();
        // Clearing tracking makes later queries read the seeded rows back from the database.
        db.ChangeTracker.Clear();
        return refs;
    }

    [Fact]
    public async Task SequenceNumbers_AreConsecutivePerKey_AndRestartForAnotherDate()
    {
        using var db = NewContext();
        var service = CounterService(db);
        Guid series = Guid.NewGuid(), packingCenter = Guid.NewGuid();
        var day = new DateTime(2026, 3, 14);

        // The first two calls for the same series, packing centre and day give 1 and 2. A later
        // day or another series starts again at 1.
        Assert.Equal(1, await service.GetNextSequenceNumberAsync(series, packingCenter, day));
        Assert.Equal(2, await service.GetNextSequenceNumberAsync(series, packingCenter, day));
        Assert.Equal(1, await service.GetNextSequenceNumberAsync(series, packingCenter, day.AddDays(1)));
        Assert.Equal(1, await service.GetNextSequenceNumberAsync(Guid.NewGuid(), packingCenter, day));
        // Only the day of the production date counts.
        Assert.Equal(3, await service.GetNextSequenceNumberAsync(series, packingCenter, day.AddHours(15)));
    }

    [Fact]
    public async Task ConcurrentRequests_NeverGetTheSameNumber()
    {
        Guid series = Guid.NewGuid(), packingCenter = Guid.NewGuid();
        var day = new DateTime(2026, 3, 14);
        // Two contexts with 15 calls each: the sorted union must be exactly 1 to 30, so any
        // duplicate or gap fails the test.
        const int callsPerContext = 15;

        async Task<List<int>> Draw()
        {
            // Each task has its own AppDbContext over the same file, like two server requests.
            await using var db = NewContext();
            var service = CounterService(db);
            var numbers = new List<int>();
            for (var i = 0; i < callsPerContext; i++)
                numbers.Add(await service.GetNextSequenceNumberAsync(series, packingCenter, day));
            return numbers;
        }

        // Task.Run runs both loops on the thread pool, so their counter calls can interleave.
        var results = await Task.WhenAll(Task.Run(Draw), Task.Run(Draw));
        var all = results.SelectMany(r => r).OrderBy(n => n).ToList();

        Assert.Equal(Enumerable.Range(1, 2 * callsPerContext), all);
    }

    [Fact]
    public async Task LotFilter_ByProductAndType_FindsOnlyMatchingLots()
    {
        using var db = NewContext();
        var refs = Seed(db);
        // Only "match" fits both product and type. The other lots differ in type or in product, or
        // are marked IsDeleted.
        db.Lots.AddRange(
            new Lot { Code = "match", ProductId = refs.Product.Id, LotTypeId = refs.FinishedType.Id },
            new Lot { Code = "other-type", ProductId = refs.Product.Id, LotTypeId = refs.HatcheryType.Id },
            new Lot { Code = "other-product", ProductId = refs.OtherProduct.Id, LotTypeId = refs.FinishedType.Id },
            new Lot { Code = "deleted", ProductId = refs.Product.Id, LotTypeId = refs.FinishedType.Id, IsDeleted = true });
        await db.SaveChangesAsync();
        var repository = new DBLotRepository(db);

        var lots = await repository.GetAllAsync(new LotFilter { ProductId = refs.Product.Id, LotTypeId = refs.FinishedType.Id });

        Assert.Equal("match", Assert.Single(lots).Code);
        // Soft-deleted lots stay out; without a type filter the hatchery lot matches too.
        Assert.Equal(2, (await repository.GetAllAsync(new LotFilter { ProductId = refs.Product.Id })).Count);
        Assert.Equal("other-type", (await repository.FindByCodeAsync("other-type"))!.Code);
    }

    [Fact]
    public async Task SyncingASoftDeletedLot_UpdatesItInsteadOfInsertingItAgain()
    {
        using var db = NewContext();
        var refs = Seed(db);
        var lot = new Lot { Code = "synced", ProductId = refs.Product.Id, LotTypeId = refs.FinishedType.Id };
        db.Lots.Add(lot);
        await db.SaveChangesAsync();
        // DeleteAsync must report success; the lot's id is reused below by the synced copy.
        var service = new DBLotService(db, new DBLotRepository(db), new EntityEventStore());
        Assert.True(await service.DeleteAsync(lot));
        // With the tracker cleared, the sync does not collide with a tracked instance of the same
        // key.
        db.ChangeTracker.Clear();

        // A newer copy from another site, as the hub's Lot_SyncManyAsync passes it on.
        await service.SyncManyAsync([new Lot { Id = lot.Id, Code = "synced", ProductId = refs.Product.Id,
            LotTypeId = refs.FinishedType.Id, UpdatedAt = DateTime.UtcNow.AddMinutes(1) }]);

        // After the sync, the lot must be found by its id again with its code.
        Assert.Equal("synced", (await service.FindByIdAsync(lot.Id!.Value))!.Code);
    }

    [Fact]
    public async Task InvalidProductionBatch_IsRefusedWithItsReason()
    {
        using var db = NewContext();
        var refs = Seed(db);
        var service = new DBProductionBatchService(db, new DBProductionBatchRepository(db), new EntityEventStore());
        // The date part of UtcNow, used for both the production date and the start time.
        var day = DateTime.UtcNow.Date;

        // Assert.ThrowsAsync<Exception> needs exactly System.Exception, not a subclass. A service
        // that throws a more specific type would fail this test. Sequence number 0 is the value
        // the asserted reason refers to.
        var error = await Assert.ThrowsAsync<Exception>(() => service.SaveAsync(new ProductionBatch
        {
            PackingCenterLocation = refs.PackingCenter, ProductionDate = day, StartDateTime = day,
            LotSequenceNumber = 0, BatchCode = "L000",
        }));

        Assert.Contains("Batch: Sequencia de Lot inválido", error.Message);
        // The refused batch must not have been written: the table stays empty.
        Assert.Empty(await db.ProductionBatches.ToListAsync());
    }
}
