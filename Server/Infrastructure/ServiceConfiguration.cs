/*
 * Builds the server's dependency injection setup in one extension method, which must run on the
 * IServiceCollection before the service provider is built. It sends logging through Serilog at
 * Warning level. It creates the app helper from the installed Velopack version and loads settings
 * through a singleton SettingsManager. Those two feed the AppDbContext options, which pick SQLite
 * or SQL Server per scope. The rest maps repository and service interfaces to database-backed
 * classes, mostly transient, with some scoped. Nothing is constructed here: every factory lambda
 * runs only when the provider first resolves its type.
 */
using Microsoft.Extensions.Logging;
using Reporting.Interfaces;
using Reporting.Services;
using Serilog;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Hosting;
using Server.BackgroundServices;
using Server.Configuration;
using Server.Services;
using Shared.Common.Enums;
using Shared.Data.DbContexts;
using Shared.Data.Interfaces;
using Shared.Data.Services;
using Shared.Events.Interfaces;
using Shared.Events.Services;
using Shared.Interfaces;
using Shared.Services;
using Shared.Common;
using Shared.Common.Services;
using Shared.DB;
using Shared.DB.Interfaces;
using Shared.DB.Repositories;
using Shared.DB.Services;
using Velopack.Locators;

namespace Server.Infrastructure
{
    /// <summary>
    /// Extension methods for IServiceCollection to consolidate service registration
    /// </summary>
    public static class ServiceConfiguration
    {
        /// <summary>
        /// Configures all services for the application
        /// </summary>
        public static void ConfigureServices(this IServiceCollection services)
        {
            // The logging builder is configured once, when the provider is built, and applies to
            // every ILogger the container hands out.
            services.AddLogging(loggingBuilder =>
            {
                // With dispose set to true, the Serilog provider disposes its logger when the
                // container disposes the logging provider, so buffered sinks are flushed on
                // shutdown.
                loggingBuilder.AddSerilog(dispose: true);
                // Debug and Information entries from any category are dropped here, before they
                // reach Serilog, whatever level Serilog itself is configured with.
                loggingBuilder.SetMinimumLevel(LogLevel.Warning);
            });

            // A single VelopackService instance is shared by every consumer for the life of the
            // container.
            services.AddSingleton<VelopackService>();

            // This factory runs on the first resolution only, so the installed-version lookup
            // happens once and its result is cached with the singleton.
            services.AddSingleton<IAppHelperService>(serviceProvider =>
                {
                    var locator = VelopackLocator.CreateDefaultForPlatform();
                    // The app counts as updateable only when the locator finds an installed
                    // version; when no installed version is found, updates are treated as
                    // unavailable.
                    bool isUpdateable = locator.CurrentlyInstalledVersion != null;
                    // The version is converted to a NuGet SemanticVersion by reparsing its
                    // normalized string, so a version 1.2.3 arrives as SemanticVersion 1.2.3. When
                    // no version is installed the value stays null instead of throwing.
                    var appVersion = locator.CurrentlyInstalledVersion is { } v ? NuGet.Versioning.SemanticVersion.Parse(v.ToNormalizedString()) : null;
                    // The helper is tagged as the server application, together with the update
                    // flag and version worked out above.
                    return new AppHelperService(ApplicationType.Server, isUpdateable, appVersion);
                });

            // Migration Services
            services.AddScoped<IMigrationService, EfCoreMigrationService>();

            // Background Services
            services.AddTransient<UpdateDownloaderService>();
            // The hosted service is started and stopped with the host and lives as a singleton.
            // Any transient UpdateDownloaderService it takes in its constructor is therefore held
            // for the whole run, not recreated each time.
            services.AddHostedService<UpdateDownloadBackgroundService>();

            // Settings
            services.AddSingleton<SettingsManager>();
            // Settings are registered as transient, so every resolution calls LoadSettings again
            // instead of sharing one settings object. The SettingsManager it calls is still the
            // shared singleton.
            services.AddTransient(serviceProvider =>
            {
                // The manager is resolved inside the factory, so it is created lazily on the first
                // settings request.
                var settingsManager = serviceProvider.GetRequiredService<SettingsManager>();
                return settingsManager.LoadSettings();
            });

            // Database - Now supports both SQLite and SQL Server
            services.AddDbContext<AppDbContext>((serviceProvider, options) =>
            {
                // The helper supplies the permanent data directory, which the SQLite connection
                // string is built from. Resolving it here also triggers the one-time Velopack
                // lookup if it has not run yet.
                var appHelperService = serviceProvider.GetRequiredService<IAppHelperService>();
                // This resolves a newly loaded settings object each time the options are built.
                // Settings changes can therefore change the provider or connection string for
                // later scopes.
                var settings = serviceProvider.GetRequiredService<AppSettings>();

                // Only an explicit Sqlite setting selects SQLite. Every other enum value,
                // including any added later, falls through to SQL Server.
                switch (settings.Database.DatabaseProvider)
                {
                    case DatabaseProvider.Sqlite:
                        // The SQLite connection string is derived from the data directory, whereas
                        // the SQL Server one further down takes no arguments.
                        options.UseSqlite(settings.Database.Sqlite.GetConnectionString(appHelperService.PermanentDataDirectory), b =>
                        {
                            // Each provider points at its own migrations assembly, so migrations
                            // generated for one database engine are never applied to the other.
                            b.MigrationsAssembly("Migrations.Sqlite");
                            // With split queries, an Include of a collection runs as separate SQL
                            // statements instead of one large join. This avoids row duplication,
                            // but the statements are not one atomic read unless a transaction
                            // wraps them.
                            b.UseQuerySplittingBehavior(QuerySplittingBehavior.SplitQuery);
                        });
                        break;
                    // The default branch also covers an unset or unknown provider value, so a
                    // missing setting leads to a SQL Server connection attempt.
                    default:
                        options.UseSqlServer(settings.Database.SqlServer.GetConnectionString(), sqlServerOptions =>
                        {
                            sqlServerOptions.MigrationsAssembly("Migrations.SqlServer");
                            // The SQL Server branch uses the same split-query behaviour, so
                            // loading code behaves alike on both engines.
                            sqlServerOptions.UseQuerySplittingBehavior(QuerySplittingBehavior.SplitQuery);
                        });
                        // Both the context and its options are scoped: one AppDbContext per scope,
                        // with the options action rerun for each new scope.
                        break;
                }
            }, ServiceLifetime.Scoped, ServiceLifetime.Scoped);

            // Entity Event Store (for websocket notifcations)
            services.AddSingleton<IEntityEventStore, EntityEventStore>();

            // Transient registrations give a new instance on every resolution. A transient
            // repository that depends on AppDbContext still gets the one context of the current
            // scope, so services and repositories within a request share change tracking.
            services.AddTransient<IAddressRepository, DBAddressRepository>();
            services.AddTransient<IAddressService, DBAddressService>();

            services.AddTransient<IActivityStatusRepository, DBActivityStatusRepository>();
            services.AddTransient<IActivityStatusService, DBActivityStatusService>();

            // Each interface in this list is registered once. If an interface were registered
            // again further down, a single-instance resolution would return the later
            // registration.
            services.AddTransient<IAuthService, DBAuthService>();
            services.AddTransient<IBOMRepository, DBBOMRepository>();
            services.AddTransient<IBOMService, DBBOMService>();

            services.AddTransient<IBOMLineRepository, DBBOMLineRepository>();
            services.AddTransient<ICarrierRepository, DBCarrierRepository>();
            services.AddTransient<ICarrierService, DBCarrierService>();

            services.AddTransient<ICompanyRepository, DBCompanyRepository>();
            services.AddTransient<ICompanyService, DBCompanyService>();

            services.AddTransient<ICountryRepository, DBCountryRepository>();
            services.AddTransient<ICountryService, DBCountryService>();

            services.AddTransient<ICustomerRepository, DBCustomerRepository>();
            services.AddTransient<ICustomerService, DBCustomerService>();

            services.AddTransient<ICustomerShippingAddressRepository, DBCustomerShippingAddressRepository>();

            services.AddTransient<IDocumentRepository, DBDocumentRepository>();
            services.AddTransient<IDocumentService, DBDocumentService>();

            services.AddTransient<IDocumentLineRepository, DBDocumentLineRepository>();
            services.AddTransient<IDocumentLineService, DBDocumentLineService>();

            services.AddTransient<IDocumentLineAllocationRepository, DBDocumentLineAllocationRepository>();
            services.AddTransient<IDocumentLineAllocationService, DBDocumentLineAllocationService>();

            // A few repositories, like this one, have no matching service interface registered in
            // this method, so they are consumed directly by other services.
            services.AddTransient<IDocumentProductionBatchRepository, DBDocumentProductionBatchRepository>();

            services.AddTransient<IDocumentStatusRepository, DBDocumentStatusRepository>();
            services.AddTransient<IDocumentStatusService, DBDocumentStatusService>();
            services.AddTransient<IDocumentStatusChangeRepository, DBDocumentStatusChangeRepository>();

            services.AddTransient<IDocumentTypeRepository, DBDocumentTypeRepository>();
            services.AddTransient<IDocumentTypeService, DBDocumentTypeService>();

            services.AddTransient<IDocumentTypeDocumentStatusMappingRepository, DBDocumentTypeDocumentStatusMappingRepository>();
            services.AddTransient<IDocumentTypeDocumentStatusMappingService, DBDocumentTypeDocumentStatusMappingService>();

            services.AddTransient<IDriverRepository, DBDriverRepository>();
            services.AddTransient<IDriverService, DBDriverService>();

            services.AddTransient<IEggDefectRepository, DBEggDefectRepository>();
            services.AddTransient<IEggDefectService, DBEggDefectService>();
            services.AddTransient<IEggGraderProductionSystemMappingRepository, DBEggGraderProductionSystemMappingRepository>();
            services.AddTransient<IEggGraderProductionSystemMappingService, DBEggGraderProductionSystemMappingService>();
            services.AddTransient<IEggGraderRepository, DBEggGraderRepository>();
            services.AddTransient<IEggGraderService, DBEggGraderService>();
            services.AddTransient<IEggGraderLayingHouseRepository, DBEggGraderLayingHouseRepository>();
            services.AddTransient<IEggGraderProductMappingRepository, DBEggGraderProductMappingRepository>();
            services.AddTransient<IEggGraderProductRepository, DBEggGraderProductRepository>();
            services.AddTransient<IEggGraderProductService, DBEggGraderProductService>();
            services.AddTransient<IEggGraderTypeRepository, DBEggGraderTypeRepository>();
            services.AddTransient<IEggGraderTypeService, DBEggGraderTypeService>();

            services.AddTransient<IEggGradeRepository, DBEggGradeRepository>();
            services.AddTransient<IEggGradeService, DBEggGradeService>();

            services.AddTransient<IEggSizeRepository, DBEggSizeRepository>();
            services.AddTransient<IEggSizeService, DBEggSizeService>();

            services.AddTransient<IEggProductionSystemRepository, DBEggProductionSystemRepository>();
            services.AddTransient<IEggProductionSystemService, DBEggProductionSystemService>();

            services.AddTransient<IEmployeeRepository, DBEmployeeRepository>();
            services.AddTransient<IEmployeeService, DBEmployeeService>();

            services.AddTransient<IInventoryRepository, DBInventoryRepository>();
            services.AddTransient<IInventoryService, DBInventoryService>();

            services.AddTransient<ILocationRepository, DBLocationRepository>();
            // This service is scoped while its repository is transient. The service receives one
            // repository instance when it is created and keeps it for the rest of the scope.
            services.AddScoped<ILocationService, DBLocationService>();

            services.AddTransient<ILocationTypeRepository, DBLocationTypeRepository>();
            services.AddTransient<ILocationTypeService, DBLocationTypeService>();

            services.AddTransient<ILotRepository, DBLotRepository>();
            // Lot-related services are scoped, so code that resolves them more than once in a
            // scope gets the same instance and any state it holds.
            services.AddScoped<ILotService, DBLotService>();

            services.AddTransient<ILotSequenceCounterRepository, DBLotSequenceCounterRepository>();
            services.AddScoped<ILotSequenceCounterService, DBLotSequenceCounterService>();

            services.AddTransient<ILotTypeRepository, DBLotTypeRepository>();
            services.AddScoped<ILotTypeService, DBLotTypeService>();

            services.AddTransient<IHandlingUnitRepository, DBHandlingUnitRepository>();
            services.AddTransient<IHandlingUnitService, DBHandlingUnitService>();

            services.AddTransient<IHandlingUnitTypeRepository, DBHandlingUnitTypeRepository>();
            services.AddScoped<IHandlingUnitTypeService, DBHandlingUnitTypeService>();

            services.AddTransient<IPackagingMaterialService, DBPackagingMaterialService>();
            services.AddTransient<IPackagingMaterialAllocationRepository, DBPackagingMaterialAllocationRepository>();

            services.AddTransient<IPackSpecLevelRepository, DBPackSpecLevelRepository>();
            services.AddTransient<IPackSpecLevelService, DBPackSpecLevelService>();
            services.AddTransient<IPackSpecMaterialRepository, DBPackSpecMaterialRepository>();
            services.AddTransient<IPackSpecMaterialService, DBPackSpecMaterialService>();
            services.AddTransient<IPackSpecOperationTypeRepository, DBPackSpecOperationTypeRepository>();
            services.AddTransient<IPackSpecProductRepository, DBPackSpecProductRepository>();
            services.AddTransient<IPackSpecProductService, DBPackSpecProductService>();
            services.AddTransient<IPackSpecRepository, DBPackSpecRepository>();
            services.AddTransient<IPackSpecService, DBPackSpecService>();

            services.AddTransient<IProductHandlingUnitTypeMappingRepository, DBProductHandlingUnitTypeMappingRepository>();
            services.AddScoped<IProductHandlingUnitTypeMappingService, DBProductHandlingUnitTypeMappingService>();

            services.AddTransient<IProductEggSizeMappingRepository, DBProductEggSizeMappingRepository>();
            services.AddTransient<IProductEggSizeMappingService, DBProductEggSizeMappingService>();

            services.AddTransient<IProductRepository, DBProductRepository>();
            services.AddTransient<IProductService, DBProductService>();

            services.AddTransient<IProductPackagingRepository, DBProductPackagingRepository>();
            services.AddTransient<IProductPackagingService, DBProductPackagingService>();
            services.AddTransient<IProductPackagingLineRepository, DBProductPackagingLineRepository>();

            services.AddTransient<IProductTypeRepository, DBProductTypeRepository>();
            services.AddTransient<IProductTypeService, DBProductTypeService>();

            services.AddTransient<IProductSupplierRepository, DBProductSupplierRepository>();

            // This class is registered under its own concrete type, so consumers must request
            // ProductionReplenishmentService itself rather than an interface.
            services.AddTransient<ProductionReplenishmentService, ProductionReplenishmentService>();

            services.AddTransient<IProductionBatchRepository, DBProductionBatchRepository>();
            services.AddTransient<IProductionBatchService, DBProductionBatchService>();

            services.AddTransient<IProductionRunRepository, DBProductionRunRepository>();
            services.AddTransient<IProductionRunService, DBProductionRunService>();

            services.AddTransient<IProductionRunProductRepository, DBProductionRunProductRepository>();
            services.AddTransient<IProductionRunSupplyRepository, DBProductionRunSupplyRepository>();

            services.AddTransient<IProductionRunSupplyStatusRepository, DBProductionRunSupplyStatusRepository>();
            services.AddTransient<IProductionRunSupplyStatusService, DBProductionRunSupplyStatusService>();

            services.AddTransient<IProductionRunStatusRepository, DBProductionRunStatusRepository>();
            services.AddTransient<IProductionRunStatusService, DBProductionRunStatusService>();

            services.AddTransient<IProductionStateRepository, DBProductionStateRepository>();
            services.AddTransient<IProductionStateService, DBProductionStateService>();

            services.AddTransient<ISeriesRepository, DBSeriesRepository>();
            services.AddTransient<ISeriesService, DBSeriesService>();

            services.AddTransient<IStockTrackingTypeRepository, DBStockTrackingTypeRepository>();
            services.AddTransient<IStockTrackingTypeService, DBStockTrackingTypeService>();

            services.AddTransient<ISupplierRepository, DBSupplierRepository>();
            services.AddTransient<ISupplierService, DBSupplierService>();

            // Unlike most repositories, this one and the next are scoped, so one instance is
            // shared across the scope.
            services.AddScoped<ISupplierLayingHouseRepository, DBSupplierLayingHouseRepository>();

            services.AddScoped<ISupplierProductTypeRepository, DBSupplierProductTypeRepository>();

            services.AddTransient<ITerminalRepository, DBTerminalRepository>();
            services.AddTransient<ITerminalService, DBTerminalService>();

            services.AddTransient<ITerminalScreenRepository, DBTerminalScreenRepository>();
            services.AddTransient<ITerminalScreenService, DBTerminalScreenService>();

            services.AddTransient<ITerminalStateRepository, DBTerminalStateRepository>();
            services.AddTransient<ITerminalStateService, DBTerminalStateService>();

            services.AddTransient<ITerminalTemplateRepository, DBTerminalTemplateRepository>();
            services.AddTransient<ITerminalTemplateService, DBTerminalTemplateService>();

            services.AddTransient<ITerminalTemplateScreenRepository, DBTerminalTemplateScreenRepository>();
            // The same scoped-service-over-transient-repository pattern applies here. Swapping
            // either lifetime changes how many repository instances one scope creates.
            services.AddScoped<ITerminalTemplateScreenService, DBTerminalTemplateScreenService>();

            services.AddTransient<ITerminalTypeRepository, DBTerminalTypeRepository>();
            services.AddTransient<ITerminalTypeService, DBTerminalTypeService>();

            services.AddTransient<ITerminalPrinterRepository, DBTerminalPrinterRepository>();
            services.AddTransient<ITerminalPrinterService, DBTerminalPrinterService>();

            services.AddTransient<ITradeLotRepository, DBTradeLotRepository>();
            // A scoped service must not be injected into the singletons registered above. Doing so
            // would either fail scope validation or hold one scope's instance and its context
            // indefinitely.
            services.AddScoped<ITradeLotService, DBTradeLotService>();

            services.AddTransient<IUOMRepository, DBUOMRepository>();
            services.AddScoped<IUOMService, DBUOMService>();

            services.AddTransient<IUOMCategoryRepository, DBUOMCategoryRepository>();
            services.AddScoped<IUOMCategoryService, DBUOMCategoryService>();

            services.AddTransient<IUserRepository, DBUserRepository>();
            services.AddTransient<IUserService, DBUserService>();

            services.AddTransient<IVehicleRepository, DBVehicleRepository>();

            // The vehicle service is scoped while its repository is transient, following the same
            // pattern as the location and lot services.
            services.AddScoped<IVehicleService, DBVehicleService>();

            // Report file access uses the local implementation per scope. ReportTypeService is
            // registered by concrete type, like the replenishment service.
            services.AddScoped<IReportFileService, LocalReportFileService>();
            services.AddScoped<ReportTypeService>();
        }
    }
}
