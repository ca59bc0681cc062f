// The Api*Service classes differ in the nullability of their Task results; the CRUD table takes them all as T?.
#pragma warning disable CS8619

using Shared.Client.Services;
using Shared.Common;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Events;

namespace Backend.Tests;

/// <summary>
/// The running server (see <see cref="TestServer"/>) driven through the real ApiClient and
/// the Api*Service classes of Shared.Client, as the terminal calls it.
/// </summary>
public sealed class HubTests(TestServer server) : IClassFixture<TestServer>
{
    /// <summary>The seeded "fixed" terminal type (SeedReferenceData migration).</summary>
    private static readonly Guid FixedTerminalTypeId = new("521d5cea-21ee-4dfb-93fb-56c510e4a40e");

    /// <summary>
    /// Each name is one row of the MasterData theory; the switch below turns it into a service and
    /// a new entity, and a name missing from the switch throws ArgumentOutOfRangeException.
    /// </summary>
    public static TheoryData<string> Kinds =>
        ["Customer", "Carrier", "Driver", "Vehicle", "Supplier", "Product", "Location", "Series", "Employee", "User", "Terminal"];

    [Theory]
    [MemberData(nameof(Kinds))]
    public async Task MasterData_AddUpdatePageDelete(string kind)
    {
        // Each theory row connects its own client and event store; the store goes to every service
        // constructor that takes one, while ApiSupplierService is built from the client alone.
        var (api, events) = await server.ConnectAsync();
        // The tag fills the code, name, plate or username of the entity, so each kind's row is
        // told apart by it; Crud later renames the row to a fresh GUID before searching.
        var tag = $"ht-{kind}";

        // The switch yields one Task. Each arm hands its calls to Crud as lambdas, so one generic
        // method drives every service type. Each page call asks for page 1 with 10 rows.
        await (kind switch
        {
            "Customer" => Crud(new ApiCustomerService(api, events), new Customer { Code = tag, Name = tag }, (e, n) => e.Name = n,
                (s, e) => s.AddAsync(e), (s, e) => s.UpdateAsync(e), (s, e) => s.DeleteAsync(e), (s, q) => s.GetPaginatedAsync(1, 10, q)),
            "Carrier" => Crud(new ApiCarrierService(api, events), new Carrier { Code = tag, Name = tag }, (e, n) => e.Name = n,
                (s, e) => s.AddAsync(e), (s, e) => s.UpdateAsync(e), (s, e) => s.DeleteAsync(e), (s, q) => s.GetPaginatedAsync(1, 10, q)),
            "Driver" => Crud(new ApiDriverService(api, events), new Driver { Name = tag }, (e, n) => e.Name = n,
                (s, e) => s.AddAsync(e), (s, e) => s.UpdateAsync(e), (s, e) => s.DeleteAsync(e), (s, q) => s.GetPaginatedAsync(1, 10, q)),
            "Vehicle" => Crud(new ApiVehicleService(api, events), new Vehicle { LicensePlate = tag, Model = tag }, (e, n) => e.Model = n,
                (s, e) => s.AddAsync(e), (s, e) => s.UpdateAsync(e), (s, e) => s.DeleteAsync(e), (s, q) => s.GetPaginatedAsync(1, 10, q)),
            "Supplier" => Crud(new ApiSupplierService(api), new Supplier { Code = tag, Name = tag }, (e, n) => e.Name = n,
                (s, e) => s.AddAsync(e), (s, e) => s.UpdateAsync(e), (s, e) => s.DeleteAsync(e), (s, q) => s.GetPaginatedAsync(1, 10, q)),
            "Product" => Crud(new ApiProductService(api, events), new Product { Reference = tag, Name = tag, ActivityStatusId = ActivityStatus.ActiveId,
                ProductTypeId = ProductType.PackagedEggId, UOMId = UOM.BaseUnitId }, (e, n) => e.Name = n,
                (s, e) => s.AddAsync(e), (s, e) => s.UpdateAsync(e), (s, e) => s.DeleteAsync(e), (s, q) => s.GetPaginatedAsync(1, 10, q)),
            "Location" => Crud(new ApiLocationService(api, events), new Location { Code = tag, Name = tag, TypeId = LocationType.WarehouseId, ParentId = Location.ProductionId }, (e, n) => e.Name = n,
                (s, e) => s.AddAsync(e), (s, e) => s.UpdateAsync(e), (s, e) => s.DeleteAsync(e), (s, q) => s.GetPaginatedAsync(1, 10, q)),
            "Series" => Crud(new ApiSeriesService(api, events), new Series { Code = tag, Name = tag }, (e, n) => e.Name = n,
                (s, e) => s.AddAsync(e), (s, e) => s.UpdateAsync(e), (s, e) => s.DeleteAsync(e), (s, q) => s.GetPaginatedAsync(1, 10, q)),
            "Employee" => Crud(new ApiEmployeeService(api, events), new Employee { Code = tag, Name = tag }, (e, n) => e.Name = n,
                (s, e) => s.AddAsync(e), (s, e) => s.UpdateAsync(e), (s, e) => s.DeleteAsync(e), (s, q) => s.GetPaginatedAsync(1, 10, q)),
            "User" => Crud(new ApiUserService(api, events), new User { Username = tag, Name = tag, PinCode = "5150" }, (e, n) => e.Name = n,
                (s, e) => s.AddAsync(e), (s, e) => s.UpdateAsync(e), (s, e) => s.DeleteAsync(e), (s, q) => s.GetPaginatedAsync(1, 10, q)),
            "Terminal" => Crud(new ApiTerminalService(api, events), new Terminal { Code = tag, Name = tag, TerminalTypeId = FixedTerminalTypeId }, (e, n) => e.Name = n,
                (s, e) => s.AddAsync(e), (s, e) => s.UpdateAsync(e), (s, e) => s.DeleteAsync(e), (s, q) => s.GetPaginatedAsync(1, 10, q)),
            _ => throw new ArgumentOutOfRangeException(nameof(kind)),
        });
    }

    /// <summary>
    /// Adds the entity, renames it, finds it by the new name in a page, deletes it, and no longer
    /// finds it in a page.
    /// </summary>
    private static async Task Crud<TService, T>(TService service, T entity, Action<T, string> rename,
        Func<TService, T, Task<T?>> add, Func<TService, T, Task<T?>> update, Func<TService, T, Task<bool>> delete,
        Func<TService, string, Task<PaginatedResult<T>?>> page) where T : BaseDBEntity
    {
        // A null result or a null Id fails here, so the later steps may dereference added.
        var added = await add(service, entity);
        Assert.NotNull(added?.Id);

        // The N-format GUID is 32 hex digits and unique within the run, so the search below can
        // match only the renamed row and Assert.Single holds.
        var renamed = $"{Guid.NewGuid():N}";
        // The returned entity is renamed, not the one passed in, so the update carries the Id from
        // the add.
        rename(added, renamed);
        await update(service, added);
        // The search uses the new name, so finding exactly one row with the added Id shows that
        // the update was stored.
        var found = await page(service, renamed);
        Assert.Equal(added.Id, Assert.Single(found!.Items).Id);

        // Delete must report true, and the same search afterwards must return an empty page.
        Assert.True(await delete(service, added));
        Assert.Empty((await page(service, renamed))!.Items);
    }

    [Fact]
    public async Task FilteredPage_CountsOnlyTheRowsTheFilterKeeps()
    {
        var (api, events) = await server.ConnectAsync();
        // The tag is unique, so searches match only the five rows added here. other holds one
        // random Guid that no row has, so an Ids filter built from it excludes every row.
        var (tag, other) = ($"fp-{Guid.NewGuid():N}", new List<Guid> { Guid.NewGuid() });
        var (customers, carriers, suppliers, products, locations) = (new ApiCustomerService(api, events), new ApiCarrierService(api, events),
            new ApiSupplierService(api), new ApiProductService(api, events), new ApiLocationService(api, events));
        await customers.AddAsync(new Customer { Code = tag, Name = tag });
        // The carrier is added as Active, so the Active = false filter below must drop it.
        await carriers.AddAsync(new Carrier { Code = tag, Name = tag, Active = true });
        await suppliers.AddAsync(new Supplier { Code = tag, Name = tag });
        await products.AddAsync(new Product { Reference = tag, Name = tag, ActivityStatusId = ActivityStatus.ActiveId, ProductTypeId = ProductType.PackagedEggId, UOMId = UOM.BaseUnitId });
        await locations.AddAsync(new Location { Code = tag, Name = tag, TypeId = LocationType.WarehouseId, ParentId = Location.ProductionId });
        // Sizes reduces a page to its item count and TotalItems, and both must be 0. For example,
        // a server that filtered the items but counted the search alone would give (0, 1) and
        // fail.
        static (int Items, int Total) Sizes<T>(PaginatedResult<T>? page) => (page!.Items.Count, page.TotalItems);

        // Each row matches the search but not the filter, so no page holds it and no total counts it.
        Assert.All(new[]
        {
            Sizes(await customers.GetPaginatedAsync(1, 10, tag, new CustomerFilter { HasPendingOrders = true })),
            Sizes(await carriers.GetPaginatedAsync(1, 10, tag, new CarrierFilter { Active = false })),
            Sizes(await suppliers.GetPaginatedAsync(1, 10, tag, new SupplierFilter { HasLayingHouses = true })),
            Sizes(await products.GetPaginatedAsync(1, 10, tag, new ProductFilter { Ids = other })),
            Sizes(await locations.GetPaginatedAsync(1, 10, tag, new LocationFilter { Ids = other })),
        }, sizes => Assert.Equal((0, 0), sizes));
    }

    [Fact]
    public async Task ReferenceLists_AreServedFromTheSeededDatabase()
    {
        var (api, _) = await server.ConnectAsync();

        // The document type and status are checked by their constant seeded ids; the other three
        // lists need only be non-empty.
        Assert.Contains(await new ApiDocumentTypeService(api).GetAllAsync(), t => t.Id == DocumentType.ECId);
        Assert.Contains(await new ApiDocumentStatusService(api).GetAllAsync(), s => s.Id == DocumentStatus.OpenId);
        Assert.NotEmpty(await new ApiTerminalScreenService(api).GetAllAsync());
        Assert.NotEmpty(await new ApiTerminalTypeService(api).GetAllAsync());
        Assert.NotEmpty(await new ApiActivityStatusService(api).GetAllAsync());
    }

    [Fact]
    public async Task LoginWithPinCode_ReturnsTheUserWithThatPin()
    {
        var (api, events) = await server.ConnectAsync();
        var users = new ApiUserService(api, events);
        var user = await users.AddAsync(new User { Username = "pin-user", Name = "Pin User", PinCode = "4711" });

        var auth = new ApiAuthService(api);

        // Item1 of the returned tuple is the user. A PIN that no user has gives null rather than
        // an exception.
        Assert.Equal(user.Id, (await auth.LoginWithPinCode("4711"))?.Item1.Id);
        Assert.Null(await auth.LoginWithPinCode("0000000"));
        // The user-list search must not find a user by their PIN.
        Assert.Empty((await users.GetPaginatedAsync(1, 10, "4711")).Items);
    }

    [Fact]
    public async Task Login_ReturnsTheUserForTheRightPasswordOnly()
    {
        var (api, events) = await server.ConnectAsync();
        var user = await new ApiUserService(api, events).AddAsync(new User { Username = "pw-user", Name = "Pw User", PinCode = "5812", Password = "s3cret" });
        var auth = new ApiAuthService(api);

        // Only the matching username and password pair returns the user; a wrong password and an
        // unknown username both give null.
        Assert.Equal(user.Id, (await auth.Login("pw-user", "s3cret"))?.Item1.Id);
        Assert.Null(await auth.Login("pw-user", "wrong"));
        Assert.Null(await auth.Login("nobody", "s3cret"));
    }

    [Fact]
    public async Task Country_FindByIso2_ReturnsTheSeededCountry()
    {
        var (api, _) = await server.ConnectAsync();

        // The seeded country table is looked up by its two-letter code.
        Assert.Equal("Portugal", (await new ApiCountryService(api).FindByIso2Async("PT"))?.Name);
    }

    [Fact]
    public async Task ConnectedTerminals_ListOnlyClientsConnectedWithATerminalId()
    {
        // The observer connects without a terminal id. before holds the ids already listed, which
        // can include terminals from earlier tests, because the class fixture shares one server
        // across them.
        var (observer, _) = await server.ConnectAsync();
        var hub = new ApiHubService(observer);
        var before = await hub.GetConnectedTerminalIdsAsync();
        var terminalId = Guid.NewGuid();

        // One client connects with no id and one with a fresh id; only the second should add to
        // the list.
        await server.ConnectAsync();
        await server.ConnectAsync(terminalId);
        // The hub records the id in OnConnectedAsync, after the handshake that ConnectAsync waits for.
        var listed = await hub.GetConnectedTerminalIdsAsync();
        // Polls every 100 ms for up to 10 s until the new id appears. If it never does, the loop
        // ends and the assert below fails.
        for (var deadline = DateTime.UtcNow.AddSeconds(10); !listed.Contains(terminalId) && DateTime.UtcNow < deadline; listed = await hub.GetConnectedTerminalIdsAsync())
            await Task.Delay(100);

        // Both sides are sorted, so they are compared as multisets. The list must be exactly
        // before plus the new id, which also shows that the id-less client added nothing.
        Assert.Equal(before.Append(terminalId).Order(), listed.Order());
    }

    [Fact]
    public async Task CustomerAddedByOneClient_RaisesCustomerCreatedOnAnother()
    {
        var (sender, senderEvents) = await server.ConnectAsync();
        var (_, listenerEvents) = await server.ConnectAsync();
        // RunContinuationsAsynchronously keeps the awaiting test from resuming inline on the
        // thread that runs the event handler.
        var received = new TaskCompletionSource<Customer>(TaskCreationOptions.RunContinuationsAsynchronously);
        // Only the listener's store is watched, so the notice has to cross the server from the
        // sender to another client.
        listenerEvents.RegisterHandler<EntityCreatedEvent<Customer>>(e => received.TrySetResult(e.Entity));

        await new ApiCustomerService(sender, senderEvents).AddAsync(new Customer { Code = "ht-event", Name = "Event" });

        // WaitAsync bounds the wait at 10 s, so a notice that never arrives fails with
        // TimeoutException instead of hanging the test.
        Assert.Equal("ht-event", (await received.Task.WaitAsync(TimeSpan.FromSeconds(10))).Code);
    }

    [Fact]
    public async Task RefusedDocumentSave_ReachesTheClientWithTheValidatorsReason()
    {
        var (api, events) = await server.ConnectAsync();
        // The document has the RM type, the status found by the code "finished", empty series,
        // supplier and location entities, and no lines.
        var document = new Document
        {
            DocumentType = (await new ApiDocumentTypeService(api).GetAllAsync()).Single(t => t.Id == DocumentType.RMId),
            DocumentStatus = await new ApiDocumentStatusService(api).FindByCodeAsync("finished"),
            Series = new Series(), Supplier = new Supplier(), DestinationLocation = new Location(), Date = DateTime.Today,
        };

        // Any exception type is accepted, but its message must carry the validator's text, which
        // shows that the refusal reaches the client.
        var refusal = await Assert.ThrowsAnyAsync<Exception>(() => new ApiDocumentService(api, events).SaveDocumentAsync(document));

        Assert.Contains("Documento sem linhas", refusal.Message);
    }

    [Fact]
    public async Task VehiclesAndDrivers_LastNextPrevious_WalkInTheirDefaultOrder()
    {
        var (api, events) = await server.ConnectAsync();
        var (vehicleService, driverService) = (new ApiVehicleService(api, events), new ApiDriverService(api, events));
        // The names are added in the order 2, 3, 1, so insertion order differs from sort order and
        // a walk that followed insertion would fail.
        var names = new[] { "zz-2", "zz-3", "zz-1" }; // added out of order
        var addedVehicles = new List<Vehicle>();
        var addedDrivers = new List<Driver>();
        foreach (var name in names)
        {
            addedVehicles.Add(await vehicleService.AddAsync(new Vehicle { LicensePlate = name }));
            addedDrivers.Add((await driverService.AddAsync(new Driver { Name = name }))!);
        }

        // Sorting by plate for vehicles and by name for drivers gives the expected order zz-1,
        // zz-2, zz-3. Walk expects zz-3 to be last overall, so these values must sort after every
        // other row.
        await Walk(addedVehicles.OrderBy(e => e.LicensePlate).ToList(), () => vehicleService.GetLastAsync(), id => vehicleService.GetPreviousAsync(id), id => vehicleService.GetNextAsync(id));
        await Walk(addedDrivers.OrderBy(e => e.Name).ToList(), () => driverService.GetLastAsync(), id => driverService.GetPreviousAsync(id), id => driverService.GetNextAsync(id));
    }

    /// <summary>Last is the third row; previous steps back to the first, and next forward again.</summary>
    private static async Task Walk<T>(List<T> rows, Func<Task<T?>> last, Func<Guid, Task<T?>> previous, Func<Guid, Task<T?>> next) where T : BaseDBEntity
    {
        // Traced with zz-1, zz-2 and zz-3: last gives zz-3, previous of zz-3 gives zz-2, previous
        // of zz-2 gives zz-1, and next of zz-1 gives zz-2 again.
        Assert.Equal(rows[2].Id, (await last())?.Id);
        Assert.Equal(rows[1].Id, (await previous(rows[2].Id!.Value))?.Id);
        Assert.Equal(rows[0].Id, (await previous(rows[1].Id!.Value))?.Id);
        Assert.Equal(rows[1].Id, (await next(rows[0].Id!.Value))?.Id);
    }

    [Fact]
    public async Task NewCompany_IsStoredByUpdate_ReturnedByGet_AndAnnouncedToOthers()
    {
        var (sender, _) = await server.ConnectAsync();
        var (_, listenerEvents) = await server.ConnectAsync();
        var received = new TaskCompletionSource<Company>(TaskCreationOptions.RunContinuationsAsynchronously);
        // The listener waits for an updated event, because the new company is saved through
        // UpdateAsync rather than an add.
        listenerEvents.RegisterHandler<EntityUpdatedEvent<Company>>(e => received.TrySetResult(e.Entity));
        var companies = new ApiCompanyService(sender);

        // The company has no Id when sent, and UpdateAsync must store it and return it with an Id
        // set.
        var saved = await companies.UpdateAsync(new Company { Name = "Ovos do Vale", VatNumber = "500000000" });

        Assert.NotNull(saved.Id);
        // GetAsync takes no id and must return the company just stored.
        Assert.Equal("Ovos do Vale", (await companies.GetAsync()).Name);
        // The listener's notice must carry the same Id as the saved company.
        Assert.Equal(saved.Id, (await received.Task.WaitAsync(TimeSpan.FromSeconds(10))).Id);
    }
}
