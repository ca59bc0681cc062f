using Blazored.LocalStorage;
using Bunit;
using Bunit.TestDoubles;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using MudBlazor.Services;
using Reporting.Interfaces;
using Server.Client.Hubs;
using Server.Client.Layout;
using Server.Client.Lib;
using Server.Client.Services;
using Shared.Client.Interfaces;
using Shared.Client.Network;
using Shared.Client.Services;
using Shared.Common.Enums;
using Shared.Common.Services;
using Shared.DI.Infrastructure;
using Shared.Events.Interfaces;
using Shared.Events.Services;
using Shared.Interfaces;
using Shared.Services;
using System.Reflection;

namespace Backend.Tests;

/// <summary>
/// One browser session of the scan terminal in bUnit: the services registered as
/// Server.Client/Program.cs registers them, the page address on the test server (MainLayout connects
/// to the host and port of NavigationManager.Uri), loose JS interop (MudBlazor, GS1Module, the key
/// listener) and browser local storage answering <c>terminalId</c> with the id a previous session stored.
/// A new context is a page reload: fresh singletons, a fresh connection.
/// </summary>
public sealed class TerminalContext : IAsyncDisposable
{
    public BunitContext Bunit { get; } = new();
    public IRenderedComponent<MainLayout> Layout { get; private set; } = null!;
    public BunitNavigationManager Navigation => Bunit.Services.GetRequiredService<BunitNavigationManager>();

    public TerminalContext(int port, Guid? storedTerminalId)
    {
        Bunit.JSInterop.Mode = JSRuntimeMode.Loose;
        Bunit.JSInterop.Setup<string>("localStorage.getItem", "terminalId").SetResult(storedTerminalId is { } id ? $"\"{id}\"" : null!);
        BunitContext.DefaultWaitTimeout = TimeSpan.FromSeconds(20);

        var services = Bunit.Services;
        services.AddMudServices();
        services.AddBlazoredLocalStorage();
        services.AddSingleton<LayoutService>();
        services.AddSingleton<GS1Encoder>();
        services.AddSingleton<IEntityEventStore, EntityEventStore>();
        services.AddSingleton<IApiClient, ApiClient>();
        services.AddSingleton<IApiHubClient, ApiHubClient>();
        services.AddSingleton<IAppHelperService>(_ => new AppHelperService(ApplicationType.ClientFixed, isInstalled: false));
        services.AddSingleton<ApiReleaseService>();
        services.AddSingleton<ITerminalService, ApiTerminalService>();
        services.AddSingleton<ITerminalPrinterService, ApiTerminalPrinterService>();
        services.AddSingleton<IReportFileService, ApiReportFileService>();
        services.AddSingleton<IDocumentService, ApiDocumentService>();
        services.AddSingleton<IDocumentTypeService, ApiDocumentTypeService>();
        services.AddSingleton<IDocumentStatusService, ApiDocumentStatusService>();
        services.AddSingleton<IDocumentTypeDocumentStatusMappingService, ApiDocumentTypeDocumentStatusMappingService>();
        services.AddSingleton<ISupplierService, ApiSupplierService>();
        services.AddSingleton<ICustomerService, ApiCustomerService>();
        services.AddSingleton<ICarrierService, ApiCarrierService>();
        services.AddSingleton<IDriverService, ApiDriverService>();
        services.AddSingleton<IVehicleService, ApiVehicleService>();
        services.AddSingleton<ISeriesService, ApiSeriesService>();
        services.AddSingleton<IInventoryService, ApiInventoryService>();
        services.AddSingleton<IHandlingUnitService, ApiHandlingUnitService>();
        services.AddSingleton<IHandlingUnitTypeService, ApiHandlingUnitTypeService>();
        services.AddSingleton<IProductionRunService, ApiProductionRunService>();
        services.AddSingleton<IProductService, ApiProductService>();
        services.AddSingleton<IProductTypeService, ApiProductTypeService>();
        services.AddSingleton<IPackSpecProductService, ApiPackSpecProductService>();
        services.AddSingleton<ILotService, ApiLotService>();
        services.AddSingleton<ILotTypeService, ApiLotTypeService>();
        services.AddSingleton<ILocationService, ApiLocationService>();
        services.AddSingleton<IUOMService, ApiUOMService>();
        services.AddSingleton<ProductionReplenishmentService>();
        services.AddSingleton<StockMovementHelperService>();

        // As Program.cs does after Build: ApiClient.InitAsync takes its IApiHubClient from here.
        ServiceLocator.ServiceProvider = Bunit.Services;
        Navigation.NavigateTo($"http://127.0.0.1:{port}/scan-terminal/");
    }

    /// <summary>MainLayout with <typeparamref name="TPage"/> as its body, as the router renders a page.</summary>
    public IRenderedComponent<MainLayout> Render<TPage>(params (string Name, object Value)[] parameters) where TPage : IComponent
    {
        RenderFragment body = b =>
        {
            b.OpenComponent<TPage>(0);
            foreach (var (name, value) in parameters)
                b.AddComponentParameter(1, name, value);
            b.CloseComponent();
        };
        Layout = Bunit.Render<MainLayout>(p => p.Add(l => l.Body, body));
        return Layout;
    }

    /// <summary>The first <typeparamref name="T"/> in the layout (its dialogs included), once it is there.</summary>
    public async Task<IRenderedComponent<T>> WaitForAsync<T>() where T : IComponent
    {
        await Layout.WaitForAssertionAsync(() => Assert.NotEmpty(Layout.FindComponents<T>()));
        return Layout.FindComponent<T>();
    }

    /// <summary>How many handlers the session's entity event store holds: those of the pages and dialogs still shown.</summary>
    public int EventHandlers => ((Dictionary<Type, List<Delegate>>)typeof(EntityEventStore).GetField("handlers", BindingFlags.Instance | BindingFlags.NonPublic)!
        .GetValue(Bunit.Services.GetRequiredService<IEntityEventStore>())!).Values.Sum(h => h.Count);

    /// <summary>A scan, as the JS key listener delivers it on Enter.</summary>
    public Task ScanAsync(string text) => Layout.InvokeAsync(() => Layout.Instance.OnGlobalEnter(text));

    public async ValueTask DisposeAsync()
    {
        var api = Bunit.Services.GetRequiredService<IApiClient>();
        // On the renderer's dispatcher: MainLayout's Disconnected handler re-renders.
        if (api.IsConnected)
            await (Layout is null ? api.DisconnectAsync() : Layout.InvokeAsync(api.DisconnectAsync));
        await Bunit.DisposeAsync();
    }
}
