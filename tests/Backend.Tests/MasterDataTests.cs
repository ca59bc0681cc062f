/*
 * Runs master-data jobs against a SQLite database built by TestDatabase, registering only the
 * repositories and services these jobs depend on. The first test compares the migrated schema with
 * the EF model and checks that each static Guid Id on an entity class has a seeded row. The other
 * tests drive customers, suppliers and document type status mappings through their service
 * interfaces via db.Call. Each test calls OpenAsync itself, so no rows carry over between tests.
 */
using System.Reflection;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.Extensions.DependencyInjection;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using Shared.DB.Repositories;
using Shared.DB.Services;
using Shared.Interfaces;

namespace Backend.Tests;

/// <summary>
/// Master-data jobs over a freshly migrated SQLite file, through the service interfaces the hub
/// uses (ApiHub Customer_*, Supplier_*, DocumentTypeDocumentStatusMapping_*), one scope per call.
/// </summary>
public sealed class MasterDataTests
{
    /// <summary>
    /// Expected as the third and fourth statuses of the EC document type's mappings in the last
    /// test, after DocumentStatus.OpenId and ConfirmedId.
    /// </summary>
    private static readonly Guid Finished = new("29ee3a5f-85bb-4688-8df2-c172edac7e92");
    private static readonly Guid Canceled = new("dc2e67de-1bdf-4fc7-9528-c7f116f564c9");

    /// <summary>The registrations of ServiceConfiguration that these services need.</summary>
    private static Task<TestDatabase> OpenAsync() => TestDatabase.CreateAsync(services =>
    {
        // Transient registrations give a new repository on each resolve, while the two scoped
        // supplier repositories are shared by everything resolved within one scope.
        services.AddTransient<IAddressRepository, DBAddressRepository>();
        services.AddTransient<ICustomerRepository, DBCustomerRepository>();
        services.AddTransient<ICustomerService, DBCustomerService>();
        services.AddTransient<ICustomerShippingAddressRepository, DBCustomerShippingAddressRepository>();
        services.AddTransient<IDocumentTypeDocumentStatusMappingRepository, DBDocumentTypeDocumentStatusMappingRepository>();
        services.AddTransient<IDocumentTypeDocumentStatusMappingService, DBDocumentTypeDocumentStatusMappingService>();
        services.AddTransient<ISupplierRepository, DBSupplierRepository>();
        services.AddTransient<ISupplierService, DBSupplierService>();
        services.AddScoped<ISupplierLayingHouseRepository, DBSupplierLayingHouseRepository>();
        services.AddScoped<ISupplierProductTypeRepository, DBSupplierProductTypeRepository>();
    });

    [Fact]
    public async Task Migration_FreshFileHoldsEveryMappedColumnAndTheNamedReferenceRows()
    {
        using var db = await OpenAsync();
        await using var scope = db.Services.CreateAsyncScope();
        var context = scope.ServiceProvider.GetRequiredService<AppDbContext>();

        // No pending migrations means the file is at the latest migration, so the column check
        // below compares the schema those migrations built against the current model.
        Assert.Empty(await context.Database.GetPendingMigrationsAsync());
        var missingColumns = new List<string>();
        // Entity types with no table name are skipped because they have no table to inspect.
        foreach (var type in context.Model.GetEntityTypes().Where(t => t.GetTableName() != null))
        {
            var table = StoreObjectIdentifier.Table(type.GetTableName()!, type.GetSchema());
            var columns = await context.Database
                .SqlQuery<string>($"SELECT name AS Value FROM pragma_table_info({table.Name})").ToListAsync();
            // Gets each property's column name for this table, drops nulls through OfType, and
            // records each absent column as Table.Column, so one failure lists every gap.
            missingColumns.AddRange(type.GetProperties().Select(p => p.GetColumnName(table)).OfType<string>()
                .Where(c => !columns.Contains(c)).Select(c => $"{table.Name}.{c}"));
        }
        Assert.Empty(missingColumns);

        // Rows the code names by a static Id (DocumentType.ECId, UOM.BaseUnitId, ...) must be seeded.
        var namedRows = context.Model.GetEntityTypes()
            .SelectMany(t => t.ClrType.GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly)
                .Where(f => f.FieldType == typeof(Guid)).Select(f => (t.ClrType, Field: f)))
            .ToList();
        // Guards the reflection scan: if it found no fields, the emptiness check below would pass
        // on an empty list.
        Assert.Contains(namedRows, r => r.ClrType == typeof(DocumentType) && r.Field.Name == nameof(DocumentType.ECId));
        // Find looks the row up by primary key with the static field's value; null means the named
        // row was not seeded.
        Assert.Empty(namedRows.Where(r => context.Find(r.ClrType, r.Field.GetValue(null)) == null)
            .Select(r => $"{r.ClrType.Name}.{r.Field.Name}"));
    }

    [Fact]
    public async Task Customer_AddUpdateSoftDeleteAndPagedSearch()
    {
        using var db = await OpenAsync();
        Task<Customer> Add(string code, string name, params CustomerAddress[] addresses) =>
            db.Call((ICustomerService s) => s.AddAsync(new Customer { Code = code, Name = name, CustomerAddresses = [.. addresses] }));
        // C1 starts as Zulu with one address, so the rename below can show the address survives an
        // update.
        var north = await Add("C1", "Zulu", new CustomerAddress { Name = "Dock", City = "Porto" });
        await Add("C2", "Acme South");
        var east = await Add("C3", "Acme East");
        await Add("C4", "Other");

        // Loaded with its addresses, so UpdateAsync receives the customer together with its
        // address collection.
        var loaded = await db.Call((ICustomerService s) => s.FindByIdAsync(north.Id!.Value, ["CustomerAddresses"]));
        loaded.Name = "Acme North";
        await db.Call((ICustomerService s) => s.UpdateAsync(loaded));
        // East is soft deleted: it drops out of search and FindByIdAsync but still comes back from
        // GetAllAsync with includeDeleted.
        Assert.True(await db.Call((ICustomerService s) => s.DeleteAsync(east)));

        // Page 1 of size 2 for "ACME" matches Acme North (the renamed Zulu) and Acme South, but
        // not deleted Acme East or Other, so the upper-case term matches mixed-case names. Two
        // items at 2 per page give TotalPages 1.
        var page = await db.Call((ICustomerService s) => s.GetPaginatedAsync(1, 2, "ACME"));
        Assert.Equal(["Acme North", "Acme South"], page.Items.Select(c => c.Name));
        Assert.Equal((2, 1), (page.TotalItems, page.TotalPages));

        var stored = await db.Call((ICustomerService s) => s.FindByIdAsync(north.Id!.Value, ["CustomerAddresses"]));
        Assert.Equal("Porto", Assert.Single(stored.CustomerAddresses!).City);
        Assert.Null(await db.Call((ICustomerService s) => s.FindByIdAsync(east.Id!.Value)));
        var all = await db.Call((ICustomerService s) => s.GetAllAsync(null, null, includeDeleted: true));
        Assert.True(Assert.Single(all, c => c.Id == east.Id).IsDeleted);
    }

    [Fact]
    public async Task Customer_FirstNextPreviousLast_FollowTheDefaultNameOrder()
    {
        using var db = await OpenAsync();
        // Inserted out of name order, so first, next, last and previous can only pass by sorting
        // on name.
        foreach (var name in new[] { "Bravo", "Charlie", "Alpha" })
            await db.Call((ICustomerService s) => s.AddAsync(new Customer { Code = name, Name = name }));

        var first = await db.Call((ICustomerService s) => s.GetFirstAsync());
        var next = await db.Call((ICustomerService s) => s.GetNextAsync(first.Id!.Value));
        var last = await db.Call((ICustomerService s) => s.GetLastAsync());
        var previous = await db.Call((ICustomerService s) => s.GetPreviousAsync(last.Id!.Value));

        Assert.Equal(["Alpha", "Bravo", "Charlie", "Bravo"], new[] { first, next, last, previous }.Select(c => c?.Name));
        // Asking for the next row after the last one gives null rather than wrapping to the first.
        Assert.Null(await db.Call((ICustomerService s) => s.GetNextAsync(last.Id!.Value)));
        // A repository with no default order still gives a last row.
        Assert.NotNull(await db.Call((IDocumentTypeDocumentStatusMappingRepository r) => r.GetLastAsync()));
    }

    [Fact]
    public async Task Supplier_SaveMany_CountsCreatedAndUpdated()
    {
        using var db = await OpenAsync();
        var existing = await db.Call((ISupplierService s) => s.AddAsync(new Supplier { Code = "S1", Name = "Old" }));
        // Renamed after AddAsync, so it reaches SaveManyAsync with an Id and is counted as an
        // update.
        existing.Name = "Renamed";

        var counts = await db.Call((ISupplierService s) => s.SaveManyAsync(
            [existing, new Supplier { Code = "S2", Name = "New 1" }, new Supplier { Code = "S3", Name = "New 2" }]));

        // Two created (S2 and S3) and one updated (S1).
        Assert.Equal((2, 1), counts);
        var all = await db.Call((ISupplierService s) => s.GetAllAsync());
        // Expected in name order, with S1 under its new name.
        Assert.Equal(["New 1", "New 2", "Renamed"], all.Select(s => s.Name));
    }

    [Fact]
    public async Task Supplier_GetUpdatedSince_ReturnsLaterRows_DeletedOnesOnlyWhenAsked()
    {
        using var db = await OpenAsync();
        Task<Supplier> Add(string name) => db.Call((ISupplierService s) => s.AddAsync(new Supplier { Code = name, Name = name }));
        await Add("Before");
        var deletedLater = await Add("Deleted later");
        // The pause puts since after the timestamps of Before and Deleted later, so only the
        // changes made afterwards count as later.
        await Task.Delay(20);
        var since = DateTime.UtcNow;
        await Add("After");
        // Deleting after since changes Deleted later's row, so it counts as updated, but it is
        // returned only when deleted rows are requested.
        await db.Call((ISupplierService s) => s.DeleteAsync(deletedLater));

        var changed = await db.Call((ISupplierService s) => s.GetUpdatedSinceAsync(since));
        var withDeleted = await db.Call((ISupplierService s) => s.GetUpdatedSinceAsync(since, null, includeDeleted: true));

        Assert.Equal(["After"], changed.Select(s => s.Name));
        // Sorted before comparing because the order of the returned rows is not part of the check.
        Assert.Equal(["After", "Deleted later"], withDeleted.Select(s => s.Name).Order());
    }

    [Fact]
    public async Task DocumentTypeStatusMapping_ByDocumentType_ReturnsOnlyThatTypesStatuses()
    {
        using var db = await OpenAsync();

        var mappings = await db.Call((IDocumentTypeDocumentStatusMappingService s) => s.GetByDocumentTypeIdAsync(DocumentType.ECId));

        // Ordered by SortOrder: Open, Confirmed, then the two Ids held in Finished and Canceled.
        Assert.Equal([DocumentStatus.OpenId, DocumentStatus.ConfirmedId, Finished, Canceled],
            mappings.OrderBy(m => m.SortOrder).Select(m => m.DocumentStatusId!.Value));
        Assert.All(mappings, m => Assert.Equal(DocumentType.ECId, m.DocumentTypeId));
    }
}
