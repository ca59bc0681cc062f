/*
 * Builds the Blazor WebAssembly host, mounts App and HeadOutlet, and registers MudBlazor, browser
 * local storage, the API and hub clients and an Api-prefixed implementation for each shared
 * service interface. Every registration is a singleton. After Build the root provider is stored in
 * ServiceLocator, and only then does the host start running, so code that resolves services
 * through ServiceLocator finds the provider as soon as components begin to render.
 */
using Blazored.LocalStorage;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;
using MudBlazor.Services;
using Reporting.Interfaces;
using Server.Client;
using Server.Client.Hubs;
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

var builder = WebAssemblyHostBuilder.CreateDefault(args);
// App renders into the page element with id "app", and HeadOutlet is appended after the existing
// head content.
builder.RootComponents.Add<App>("#app");
builder.RootComponents.Add<HeadOutlet>("head::after");

builder.Services.AddMudServices();
builder.Services.AddBlazoredLocalStorage();

// Singletons throughout: the layout and the pages share them, and ServiceLocator (ApiClient.InitAsync,
// StockMovementHelperService) resolves from the root provider.
builder.Services.AddSingleton<LayoutService>();
builder.Services.AddSingleton<GS1Encoder>();
// IEntityEventStore, IApiClient and IApiHubClient are singletons, so one instance of each serves
// the whole browser session.
builder.Services.AddSingleton<IEntityEventStore, EntityEventStore>();
builder.Services.AddSingleton<IApiClient, ApiClient>();
builder.Services.AddSingleton<IApiHubClient, ApiHubClient>();
// ApplicationType has no member for the browser terminal; only RuntimeVersion (the Shared.Services
// assembly version, as the server reports it) is read here.
builder.Services.AddSingleton<IAppHelperService>(_ => new AppHelperService(ApplicationType.ClientFixed, isInstalled: false));
builder.Services.AddSingleton<ApiReleaseService>();

// Pages and dialogs depend only on these interfaces, so the types listed here decide that each
// call goes to an Api-prefixed implementation of the interface.
builder.Services.AddSingleton<ITerminalService, ApiTerminalService>();
builder.Services.AddSingleton<ITerminalPrinterService, ApiTerminalPrinterService>();
builder.Services.AddSingleton<IReportFileService, ApiReportFileService>();
builder.Services.AddSingleton<IDocumentService, ApiDocumentService>();
builder.Services.AddSingleton<IDocumentTypeService, ApiDocumentTypeService>();
builder.Services.AddSingleton<IDocumentStatusService, ApiDocumentStatusService>();
builder.Services.AddSingleton<IDocumentTypeDocumentStatusMappingService, ApiDocumentTypeDocumentStatusMappingService>();
builder.Services.AddSingleton<ISupplierService, ApiSupplierService>();
builder.Services.AddSingleton<ICustomerService, ApiCustomerService>();
builder.Services.AddSingleton<ICarrierService, ApiCarrierService>();
builder.Services.AddSingleton<IDriverService, ApiDriverService>();
builder.Services.AddSingleton<IVehicleService, ApiVehicleService>();
builder.Services.AddSingleton<ISeriesService, ApiSeriesService>();
builder.Services.AddSingleton<IInventoryService, ApiInventoryService>();
builder.Services.AddSingleton<IHandlingUnitService, ApiHandlingUnitService>();
builder.Services.AddSingleton<IHandlingUnitTypeService, ApiHandlingUnitTypeService>();
builder.Services.AddSingleton<IProductionRunService, ApiProductionRunService>();
builder.Services.AddSingleton<IProductService, ApiProductService>();
builder.Services.AddSingleton<IProductTypeService, ApiProductTypeService>();
builder.Services.AddSingleton<IPackSpecProductService, ApiPackSpecProductService>();
builder.Services.AddSingleton<ILotService, ApiLotService>();
builder.Services.AddSingleton<ILotTypeService, ApiLotTypeService>();
builder.Services.AddSingleton<ILocationService, ApiLocationService>();
builder.Services.AddSingleton<IUOMService, ApiUOMService>();

// These two are registered by concrete type with no interface, so consumers must ask for the class
// itself.
builder.Services.AddSingleton<ProductionReplenishmentService>();
builder.Services.AddSingleton<StockMovementHelperService>();

var host = builder.Build();
// This must sit between Build and RunAsync. Before Build no provider exists, and RunAsync starts
// rendering components that may already go through ServiceLocator.
ServiceLocator.ServiceProvider = host.Services;
await host.RunAsync();
