/*
 * Serves the server's SignalR API. Nearly every hub method passes its arguments to one injected
 * service and returns that service's result unchanged. Most add, update, delete and save methods
 * then tell every other connected client about the change through IApiHubClient callbacks. A
 * static map from terminal ID to connection ID is filled on connect from a TerminalId query value
 * and cleared on disconnect. It is shared by all hub instances and lets the print methods call
 * back into one chosen terminal. The Release_ methods inspect the staged server package and, to
 * apply it, start Velopack's updater and then stop the host.
 */
using Microsoft.AspNetCore.SignalR;
using Shared.Common;
using Shared.Common.Enums;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Interfaces;

namespace Server.Hubs
{
    /// <summary>
    /// SignalR creates a new hub instance for each connection event and each invocation. The
    /// injected services and instance fields therefore last for one call only, and anything that
    /// must outlast a call has to live in static state. Which connection belongs to which terminal
    /// is one such case. The class implements Hub&lt;IApiHubClient&gt;, which types every Clients
    /// call below, and IApiHub, whose members are the methods clients invoke by name.
    /// </summary>
    public class ApiHub : Hub<IApiHubClient>, IApiHub
    {
        /// <summary>
        /// Logger
        /// </summary>
        private readonly ILogger<ApiHub> _logger;

        /// <summary>
        /// Information about the application host.
        /// </summary>
        private readonly IHostApplicationLifetime _hostApplicationLifetime;

        /// <summary>
        /// Activity status service
        /// </summary>
        private readonly IActivityStatusService _activityStatusService;

        /// <summary>
        /// Address service
        /// </summary>
        private readonly IAddressService _addressService;

        /// <summary>
        /// App helper service
        /// </summary>
        private readonly IAppHelperService _appHelperService;

        /// <summary>
        /// Authentication service
        /// </summary>
        private readonly IAuthService _authService;

        /// <summary>
        /// Bill of Materials service
        /// </summary>
        private readonly IBOMService _bomService;

        /// <summary>
        /// Carrier service
        /// </summary>
        private readonly ICarrierService _carrierService;

        /// <summary>
        /// Company service
        /// </summary>
        private readonly ICompanyService _companyService;

        /// <summary>
        /// Country service
        /// </summary>
        private readonly ICountryService _countryService;

        /// <summary>
        /// Customer service
        /// </summary>
        private readonly ICustomerService _customerService;

        /// <summary>
        /// Document service
        /// </summary>
        private readonly IDocumentService _documentService;

        /// <summary>
        /// Document line service
        /// </summary>
        private readonly IDocumentLineService _documentLineService;

        /// <summary>
        /// Document line allocation service
        /// </summary>
        private readonly IDocumentLineAllocationService _documentLineAllocationService;

        /// <summary>
        /// Document status service
        /// </summary>
        private readonly IDocumentStatusService _documentStatusService;

        /// <summary>
        /// Document type service
        /// </summary>
        private readonly IDocumentTypeService _documentTypeService;

        /// <summary>
        /// Document type document status mapping service
        /// </summary>
        private readonly IDocumentTypeDocumentStatusMappingService _documentTypeDocumentStatusMappingService;

        /// <summary>
        /// Driver service
        /// </summary>
        private readonly IDriverService _driverService;

        /// <summary>
        /// Egg defect service
        /// </summary>
        private readonly IEggDefectService _eggDefectService;

        /// <summary>
        /// Egg grader production system mapping service
        /// </summary>
        private readonly IEggGraderProductionSystemMappingService _eggGraderProductionSystemMappingService;

        /// <summary>
        /// Egg grader service
        /// </summary>
        private readonly IEggGraderService _eggGraderService;

        /// <summary>
        /// Egg grader product service
        /// </summary>
        private readonly IEggGraderProductService _eggGraderProductService;

        /// <summary>
        /// Egg grader type service
        /// </summary>
        private readonly IEggGraderTypeService _eggGraderTypeService;

        /// <summary>
        /// Egg grade service
        /// </summary>
        private readonly IEggGradeService _eggGradeService;

        /// <summary>
        /// Egg production system service
        /// </summary>
        private readonly IEggProductionSystemService _eggProductionSystemService;

        /// <summary>
        /// Egg size service
        /// </summary>
        private readonly IEggSizeService _eggSizeService;

        /// <summary>
        /// Employee service
        /// </summary>
        private readonly IEmployeeService _employeeService;

        /// <summary>
        /// Handling unit service
        /// </summary>
        private readonly IHandlingUnitService _handlingUnitService;

        /// <summary>
        /// Handling unit type service
        /// </summary>
        private readonly IHandlingUnitTypeService _handlingUnitTypeService;

        /// <summary>
        /// Inventory service
        /// </summary>
        private readonly IInventoryService _inventoryService;

        /// <summary>
        /// Location service
        /// </summary>
        private readonly ILocationService _locationService;

        /// <summary>
        /// Location type service
        /// </summary>
        private readonly ILocationTypeService _locationTypeService;

        /// <summary>
        /// Lot service
        /// </summary>
        private readonly ILotService _lotService;

        /// <summary>
        /// Lot sequence counter service
        /// </summary>
        private readonly ILotSequenceCounterService _lotSequenceCounterService;

        /// <summary>
        /// Lot type service
        /// </summary>
        private readonly ILotTypeService _lotTypeService;

        /// <summary>
        /// Packaging material service
        /// </summary>
        private readonly IPackagingMaterialService _packagingMaterialService;

        /// <summary>
        /// Pack spec service
        /// </summary>
        private readonly IPackSpecService _packSpecService;

        /// <summary>
        /// Pack spec level service
        /// </summary>
        private readonly IPackSpecLevelService _packSpecLevelService;

        /// <summary>
        /// Pack spec material service
        /// </summary>
        private readonly IPackSpecMaterialService _packSpecMaterialService;

        /// <summary>
        /// Pack spec product service
        /// </summary>
        private readonly IPackSpecProductService _packSpecProductService;

        /// <summary>
        /// Product service
        /// </summary>
        private readonly IProductService _productService;

        /// <summary>
        /// Product packaging service
        /// </summary>
        private readonly IProductPackagingService _productPackagingService;

        /// <summary>
        /// Product type service
        /// </summary>
        private readonly IProductTypeService _productTypeService;

        /// <summary>
        /// Product egg size mapping service
        /// </summary>
        private readonly IProductEggSizeMappingService _productEggSizeMappingService;

        /// <summary>
        /// Product handling unit type mapping service
        /// </summary>
        private readonly IProductHandlingUnitTypeMappingService _productHandlingUnitTypeMappingService;

        /// <summary>
        /// Production batch service
        /// </summary>
        private readonly IProductionBatchService _productionBatchService;

        /// <summary>
        /// Production run service
        /// </summary>
        private readonly IProductionRunService _productionRunService;

        /// <summary>
        /// Production run status service
        /// </summary>
        private readonly IProductionRunStatusService _productionRunStatusService;

        /// <summary>
        /// Production run supply status service
        /// </summary>
        private readonly IProductionRunSupplyStatusService _productionRunSupplyStatusService;

        /// <summary>
        /// Production state service
        /// </summary>
        private readonly IProductionStateService _productionStateService;

        /// <summary>
        /// Report file service
        /// </summary>
        private readonly Reporting.Interfaces.IReportFileService _reportFileService;

        /// <summary>
        /// Series service
        /// </summary>
        private readonly ISeriesService _seriesService;

        /// <summary>
        /// Stock tracking type service
        /// </summary>
        private readonly IStockTrackingTypeService _stockTrackingTypeService;

        /// <summary>
        /// Supplier service
        /// </summary>
        private readonly ISupplierService _supplierService;

        /// <summary>
        /// Terminal service
        /// </summary>
        private readonly ITerminalService _terminalService;

        /// <summary>
        /// Terminal screen service
        /// </summary>
        private readonly ITerminalScreenService _terminalScreenService;

        /// <summary>
        /// Terminal state service
        /// </summary>
        private readonly ITerminalStateService _terminalStateService;

        /// <summary>
        /// Terminal template service
        /// </summary>
        private readonly ITerminalTemplateService _terminalTemplateService;

        /// <summary>
        /// Terminal template screen service
        /// </summary>
        private readonly ITerminalTemplateScreenService _terminalTemplateScreenService;

        /// <summary>
        /// Terminal type service
        /// </summary>
        private readonly ITerminalTypeService _terminalTypeService;

        /// <summary>
        /// Terminal printer service
        /// </summary>
        private readonly ITerminalPrinterService _terminalPrinterService;

        /// <summary>
        /// Trade lot service
        /// </summary>
        private readonly ITradeLotService _tradeLotService;

        /// <summary>
        /// Unit of measurement service
        /// </summary>
        private readonly IUOMService _uomService;

        /// <summary>
        /// Unit of measurement category service
        /// </summary>
        private readonly IUOMCategoryService _uomCategoryService;

        /// <summary>
        /// User service
        /// </summary>
        private readonly IUserService _userService;

        /// <summary>
        /// Vehicle service
        /// </summary>
        private readonly IVehicleService _vehicleService;

        /// <summary>
        /// Velopack service
        /// </summary>
        private readonly Shared.Services.VelopackService _velopackService;

        /// <summary>
        /// Terminal connections dictionary
        /// Maps terminal ID to SignalR connection ID
        /// </summary>
        private static System.Collections.Concurrent.ConcurrentDictionary<Guid, string> _terminalConnections = new System.Collections.Concurrent.ConcurrentDictionary<Guid, string>();

        /// <summary>
        /// Constructor with dependency injection
        /// </summary>
        /// <param name="addressService"></param>
        public ApiHub(
            ILogger<ApiHub> logger,
            IHostApplicationLifetime hostApplicationLifetime,
            IAddressService addressService,
            IActivityStatusService activityStatusService,
            IAppHelperService appHelperService,
            IAuthService authService,
            IBOMService bomService,
            ICarrierService carrierService,
            ICompanyService companyService,
            ICountryService countryService,
            ICustomerService customerService,
            IDocumentService documentService,
            IDocumentLineService documentLineService,
            IDocumentLineAllocationService documentLineAllocationService,
            IDocumentStatusService documentStatusService,
            IDocumentTypeService documentTypeService,
            IDocumentTypeDocumentStatusMappingService documentTypeDocumentStatusMappingService,
            IDriverService driverService,
            IEggDefectService eggDefectService,
            IEggGraderProductionSystemMappingService eggGraderProductionSystemMappingService,
            IEggGraderService eggGraderService,
            IEggGraderProductService eggGraderProductService,
            IEggGraderTypeService eggGraderTypeService,
            IEggGradeService eggGradeService,
            IEggProductionSystemService eggProductionSystemService,
            IEggSizeService eggSizeService,
            IEmployeeService employeeService,
            IHandlingUnitTypeService handlingUnitTypeService,
            IHandlingUnitService handlingUnitService,
            IInventoryService inventoryService,
            ILocationService locationService,
            ILocationTypeService locationTypeService,
            ILotService lotService,
            ILotSequenceCounterService lotSequenceCounterService,
            ILotTypeService lotTypeService,
            IPackagingMaterialService packagingMaterialService,
            IPackSpecLevelService packSpecLevelService,
            IPackSpecMaterialService packSpecMaterialService,
            IPackSpecProductService packSpecProductService,
            IPackSpecService packSpecService,
            IProductHandlingUnitTypeMappingService productHandlingUnitTypeMappingService,
            IProductPackagingService productPackagingService,
            IProductTypeService productTypeService,
            IProductionBatchService productionBatchService,
            IProductionRunService productionRunService,
            IProductionRunStatusService productionRunStatusService,
            IProductionRunSupplyStatusService productionRunSupplyStatusService,
            IProductionStateService productionStateService,
            IProductEggSizeMappingService productEggSizeMappingService,
            IProductService productService,
            ISeriesService seriesService,
            IStockTrackingTypeService stockTrackingTypeService,
            ISupplierService supplierService,
            ITerminalService terminalService,
            ITerminalTypeService terminalTypeService,
            ITerminalScreenService terminalScreenService,
            ITerminalStateService terminalStateService,
            ITerminalTemplateService terminalTemplateService,
            ITerminalTemplateScreenService terminalTemplateScreenService,
            ITerminalPrinterService terminalPrinterService,
            ITradeLotService tradeLotService,
            IUOMService uomService,
            IUOMCategoryService uomCategoryService,
            IUserService userService,
            IVehicleService vehicleService,
            Shared.Services.VelopackService velopackService,
            Reporting.Interfaces.IReportFileService reportFileService)
        {
            // Each injected service is stored unchanged in its matching field, with no null
            // checks. A hub instance is built for every invocation, so the container resolves this
            // whole parameter list each time any single hub method is called.
            _logger = logger;
            _hostApplicationLifetime = hostApplicationLifetime;
            _addressService = addressService;
            _activityStatusService = activityStatusService;
            _appHelperService = appHelperService;
            _authService = authService;
            _bomService = bomService;
            _carrierService = carrierService;
            _companyService = companyService;
            _countryService = countryService;
            _customerService = customerService;
            _documentService = documentService;
            _documentLineService = documentLineService;
            _documentLineAllocationService = documentLineAllocationService;
            _documentStatusService = documentStatusService;
            _documentTypeService = documentTypeService;
            _documentTypeDocumentStatusMappingService = documentTypeDocumentStatusMappingService;
            _driverService = driverService;
            _eggDefectService = eggDefectService;
            _eggGraderProductionSystemMappingService = eggGraderProductionSystemMappingService;
            _eggGraderService = eggGraderService;
            _eggGraderProductService = eggGraderProductService;
            _eggGraderTypeService = eggGraderTypeService;
            _eggGradeService = eggGradeService;
            _eggProductionSystemService = eggProductionSystemService;
            _eggSizeService = eggSizeService;
            _employeeService = employeeService;
            _handlingUnitService = handlingUnitService;
            _handlingUnitTypeService = handlingUnitTypeService;
            _inventoryService = inventoryService;
            // The assignments are not in parameter or field order; each one only has to pair a
            // parameter with its field. Adding a service therefore takes a parameter, a field and
            // an assignment line, and omitting the last leaves the field null at run time.
            _productHandlingUnitTypeMappingService = productHandlingUnitTypeMappingService;
            _locationService = locationService;
            _locationTypeService = locationTypeService;
            _lotService = lotService;
            _lotSequenceCounterService = lotSequenceCounterService;
            _lotTypeService = lotTypeService;
            _packagingMaterialService = packagingMaterialService;
            _packSpecLevelService = packSpecLevelService;
            _packSpecMaterialService = packSpecMaterialService;
            _packSpecProductService = packSpecProductService;
            _packSpecService = packSpecService;
            _productPackagingService = productPackagingService;
            _productTypeService = productTypeService;
            _productEggSizeMappingService = productEggSizeMappingService;
            _productService = productService;
            _productionBatchService = productionBatchService;
            _productionRunService = productionRunService;
            _productionRunStatusService = productionRunStatusService;
            _productionRunSupplyStatusService = productionRunSupplyStatusService;
            _productionStateService = productionStateService;
            _seriesService = seriesService;
            _stockTrackingTypeService = stockTrackingTypeService;
            _supplierService = supplierService;
            _terminalService = terminalService;
            _terminalScreenService = terminalScreenService;
            _terminalStateService = terminalStateService;
            _terminalTemplateService = terminalTemplateService;
            _terminalTemplateScreenService = terminalTemplateScreenService;
            _terminalTypeService = terminalTypeService;
            _terminalPrinterService = terminalPrinterService;
            _tradeLotService = tradeLotService;
            _uomService = uomService;
            _uomCategoryService = uomCategoryService;
            _userService = userService;
            _vehicleService = vehicleService;
            // This dependency is the concrete Shared.Services.VelopackService rather than an
            // interface, so the container must register that exact class for the hub to be
            // constructed.
            _velopackService = velopackService;
            // The report file service comes from the Reporting.Interfaces namespace rather than
            // Shared.Interfaces and backs every ReportFile_ method at the end of the class.
            _reportFileService = reportFileService;
        }

        /// <summary>
        /// Called when a new connection is made to the hub
        /// </summary>
        override public async Task OnConnectedAsync()
        {
            // The base implementation completes before any terminal bookkeeping, so everything
            // below runs on a connection SignalR has already accepted.
            await base.OnConnectedAsync();

            // Without an HTTP context there is no query string to read, so the connection stays
            // untracked. It can still invoke hub methods, but the print methods cannot reach it
            // and it is not listed as a connected terminal.
            var httpContext = this.Context.GetHttpContext();
            if (httpContext == null)
            {
                return;
            }

            // A client marks itself as a terminal by adding a TerminalId value to the connection
            // URL's query string. StringValues.ToString joins repeated values with commas, so a
            // URL that repeats TerminalId yields text that the Guid constructor below rejects.
            var terminalId = httpContext.Request.Query["TerminalId"].ToString();

            // A missing, empty or whitespace TerminalId marks an ordinary client, such as a
            // management screen: it is not recorded and no Terminal_Connected notice goes out.
            if (string.IsNullOrWhiteSpace(terminalId))
            {
                return;
            }

            // The Guid constructor throws FormatException for text that is not a GUID. A malformed
            // TerminalId therefore ends OnConnectedAsync with that exception before anything is
            // recorded or broadcast.
            var id = new Guid(terminalId);

            // The map is keyed by terminal, so when the same terminal reconnects, its new
            // connection ID replaces the old one. From then on, only the newest connection
            // receives print requests for that terminal.
            _terminalConnections[id] = this.Context.ConnectionId;

            _terminalConnections.AddOrUpdate(id, this.Context.ConnectionId, (key, oldValue) => this.Context.ConnectionId);

            // The database lookup happens after the map is written. A TerminalId with no matching
            // terminal record is still recorded, can receive print calls and appears in
            // Hub_GetConnectedTerminalIdsAsync, but triggers no broadcast.
            var terminal = await _terminalService.FindByIdAsync(id);

            if (terminal != null)
            {
                // Clients.Others excludes the connecting terminal, so it never receives its own
                // Terminal_Connected notice. The send is started without being awaited, and
                // OnConnectedAsync finishes without waiting for delivery.
                Clients.Others.Terminal_Connected(terminal);
            }
        }

        /// <summary>
        /// Called when a connection is closed
        /// </summary>
        /// <param name="exception"></param>
        /// <returns></returns>
        override public async Task OnDisconnectedAsync(Exception? exception)
        {
            // Base cleanup runs before the terminal map is examined.
            await base.OnDisconnectedAsync(exception);

            // The map is keyed by terminal, not by connection. Finding the terminals that used
            // this connection therefore takes a full scan, and the matching IDs are collected here
            // before any are removed.
            var terminalsToRemove = new List<Guid>();

            foreach (var kvp in _terminalConnections)
            {
                // An entry is chosen only when its stored connection ID is the one now closing. If
                // the terminal already reconnected, its entry holds the newer ID and survives. A
                // late disconnect of a stale connection thus never unregisters a live terminal.
                if (kvp.Value == this.Context.ConnectionId)
                {
                    terminalsToRemove.Add(kvp.Key);
                }
            }

            foreach (var terminalId in terminalsToRemove)
            {
                // TryRemove simply returns false if the entry is already gone, and the removed
                // connection ID is discarded.
                _terminalConnections.TryRemove(terminalId, out _);

                // The terminal record is fetched after it leaves the map. An ID that matches no
                // stored terminal is removed silently, with no notice to anyone.
                var terminal = await _terminalService.FindByIdAsync(terminalId);

                if (terminal != null)
                {
                    // Each removed terminal gets its own Terminal_Disconnected call. The closing
                    // connection is excluded, as on connect.
                    Clients.Others.Terminal_Disconnected(terminal);
                }
            }
        }

        /// <summary>
        /// Get the server version
        /// </summary>
        /// <returns></returns>
        public async Task<NuGet.Versioning.SemanticVersion?> Release_GetServerVersionAsync()
        {
            // RuntimeVersion is read synchronously and wrapped in a completed task to fit the
            // async hub signature. A null version reaches the caller as null.
            return await Task.FromResult(_appHelperService.RuntimeVersion);
        }

        /// <summary>
        /// Check for server updates
        /// </summary>
        /// <returns></returns>
        public async Task<NuGet.Versioning.SemanticVersion?> Release_CheckForServerUpdatesAsync()
        {
            // The server's own package only: the other application types are served to terminals separately.
            var updateInfo = await _velopackService.GetLocalUpdateInfo(ApplicationType.Server, CancellationToken.None);
            // With no staged server package there is nothing to offer, and the caller receives
            // null rather than a version.
            if (updateInfo == null)
            {
                return null;
            }
            // The package version is turned into normalized text and parsed back as a NuGet
            // SemanticVersion. The normalized form leaves out build metadata, so a version such as
            // 2.4.1+build.7 parses as 2.4.1.
            var version = NuGet.Versioning.SemanticVersion.Parse(updateInfo.Version.ToNormalizedString());

            // Only major, minor and patch are kept, so a prerelease label is dropped as well: a
            // staged 2.4.1-beta.3 is reported to the caller as 2.4.1.
            return new NuGet.Versioning.SemanticVersion(version.Major, version.Minor, version.Patch);
        }

        /// <summary>
        /// Apply the updates
        /// </summary>
        /// <param name="version"></param>
        /// <returns></returns>
        public async Task<bool> Release_ApplyServerUpdateAsync(NuGet.Versioning.SemanticVersion version)
        {
            // The staged package is looked up again rather than reusing an earlier check. What
            // gets applied is whatever is staged at the moment of this call.
            var updateInfo = await _velopackService.GetLocalUpdateInfo(ApplicationType.Server, CancellationToken.None);

            if (updateInfo == null)
            {
                // At this point nothing has been copied or scheduled. The false return tells the
                // caller that no update will take place.
                _logger.LogInformation("ApplyServerUpdateAsync (" + version.ToString() + ") - asset is null");
                return false;
            }

            // The requested version must equal the staged package's parsed, normalized version,
            // including any prerelease label; otherwise the method logs both versions and returns
            // false before any file is touched.
            if (NuGet.Versioning.SemanticVersion.Parse(updateInfo.Version.ToNormalizedString()) != version)
            {
                _logger.LogInformation("ApplyServerUpdateAsync (" + version.ToString() + ") - version mismatch: " + updateInfo.Version.ToString());
                return false;
            }

            // The package is read from a subfolder of UpdatesDirectory named after the enum
            // value's text, under the file name the update info reports.
            var sourceFilePath = System.IO.Path.Join(_appHelperService.UpdatesDirectory, ApplicationType.Server.ToString(), updateInfo.FileName);
            // The copy lands in a packages folder inside PermanentDirectory, keeping the same file
            // name, so both paths refer to one package.
            var destinationFilePath = System.IO.Path.Join(_appHelperService.PermanentDirectory, "packages", updateInfo.FileName);

            // The program never calls VelopackApp.Build().Run(), so the locator is passed in.
            var updateManager = new Velopack.UpdateManager(System.IO.Path.GetDirectoryName(sourceFilePath)!, null, Velopack.Locators.VelopackLocator.CreateDefaultForPlatform());
            // IsInstalled is false when the locator finds no Velopack installation around the
            // running server. The method then stops here, before any directory is created or any
            // file is copied.
            if (!updateManager.IsInstalled)
            {
                _logger.LogWarning("ApplyServerUpdateAsync (" + version.ToString() + ") - not a Velopack install");
                return false;
            }

            // The packages folder is created if it is absent; Directory.CreateDirectory does
            // nothing when it already exists.
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(destinationFilePath)!);
            // With overwrite set to true, a repeated apply of the same version replaces the
            // earlier copy instead of throwing IOException because the file already exists.
            System.IO.File.Copy(sourceFilePath, destinationFilePath, overwrite: true);

            // The apply step runs on a background task that nobody awaits. The hub call can
            // therefore finish and reply to its caller before the server begins to shut down.
            Task.Run(async () =>
            {
                // The half-second pause leaves time for the hub's reply to go out before the
                // updater is started and the host is stopped.
                await Task.Delay(500);

                // WaitExitThenApplyUpdates starts Velopack's updater, which waits for this process
                // to exit before applying the package. The second argument requests a silent
                // apply.
                updateManager.WaitExitThenApplyUpdates(updateInfo, true);
                // Stopping the host is what lets the waiting updater proceed. It comes after the
                // updater is launched, so the process cannot exit before the updater exists.
                _hostApplicationLifetime.StopApplication();
            });

            // A true result only means the update was scheduled. Any exception inside the
            // background task is not reported back to this caller.
            return true;
        }

        /// <summary>
        /// Get the connected terminal IDs
        /// </summary>
        /// <returns></returns>
        public async Task<List<Guid>> Hub_GetConnectedTerminalIdsAsync()
        {
            // The keys are copied into a new list at call time, giving the caller a snapshot.
            // Terminals that connect or disconnect afterwards do not change a list already
            // returned.
            return await Task.FromResult(_terminalConnections.Keys.ToList());
        }

        /// <summary>
        /// Login
        /// </summary>
        public async Task<(User, string)?> Auth_Login(string username, string password)
        {
            // The username and password go to the auth service untouched. Its result, the user
            // with a string or null, is returned as is with no logging or broadcast.
            var loginResult = await _authService.Login(username, password);

            return loginResult;
        }

        /// <summary>
        /// Login with pin code
        /// </summary>
        public async Task<(User, string)?> Auth_LoginWithPinCode(string pinCode)
        {
            // Only the PIN code is sent. The optional user and string pair comes straight from the
            // auth service, so a null result reaches the caller unchanged.
            return await _authService.LoginWithPinCode(pinCode);
        }

        /// <summary>
        /// Get all ActivityStatus
        /// </summary>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<ActivityStatus>> ActivityStatus_GetAllAsync(string[]? includes = null, bool includeDeleted = false)
        {
            // Both arguments pass straight through. A caller that omits them sends null for
            // includes and false for includeDeleted.
            return await _activityStatusService.GetAllAsync(includes, includeDeleted);
        }

        /// <summary>
        /// Get all Address
        /// </summary>
        /// <returns></returns>
        public async Task<List<Address>> Address_GetAllAsync(string[]? includes = null, bool includeDeleted = false)
        {
            // The address list comes back from the service without any filtering, sorting or
            // paging added here.
            return await _addressService.GetAllAsync(includes, includeDeleted);
        }

        /// <summary>
        /// Get Carrier by ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<Carrier?> Carrier_FindByIdAsync(Guid id, string[]? includes = null)
        {
            // The ID and optional include list go to the carrier service. The nullable result lets
            // a missing carrier arrive as null for the caller to handle.
            return await _carrierService.FindByIdAsync(id, includes);
        }

        /// <summary>
        /// Get Carrier by Code
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public async Task<Carrier?> Carrier_FindByCodeAsync(string code, string[]? includes = null)
        {
            // The code string is forwarded exactly as received, with no trimming or validation in
            // the hub.
            return await _carrierService.FindByCodeAsync(code, includes);
        }

        /// <summary>
        /// Get Carrier by VAT Number
        /// </summary>
        /// <param name="vatNumber"></param>
        /// <returns></returns>
        public async Task<Carrier?> Carrier_FindByVatNumberAsync(string vatNumber, string[]? includes = null)
        {
            // The VAT number reaches the service untouched. Any normalising of spaces or prefixes
            // happens in the service or in the caller, not here.
            return await _carrierService.FindByVatNumberAsync(vatNumber, includes);
        }


        /// <summary>
        /// Get all Carrier
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<List<Carrier>> Carrier_GetAllAsync(CarrierFilter? filter = null, string[]? includes = null, bool includeDeleted = false)
        {
            // The filter, includes and includeDeleted are forwarded in that order. A null filter
            // stays null and is not replaced by an empty filter object.
            return await _carrierService.GetAllAsync(filter, includes, includeDeleted);
        }

        /// <summary>
        /// Get Carrier updated since a date
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public async Task<List<Carrier>> Carrier_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false)
        {
            // The dateTime is passed through with its Kind unchanged, so the caller and the
            // service must agree on whether it means UTC or local time.
            return await _carrierService.GetUpdatedSinceAsync(dateTime, includes, includeDeleted);
        }

        /// <summary>
        /// Get Carrier
        /// </summary>
        /// <param name="pageNumber"></param>
        /// <param name="pageSize"></param>
        /// <param name="search"></param>
        /// <returns></returns>
        public async Task<PaginatedResult<Carrier>> Carrier_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, CarrierFilter? filter = null, string[]? includes = null)
        {
            // The paging arguments are not range-checked here. Any pageNumber and pageSize,
            // including zero or negative values, reach the service as sent.
            return await _carrierService.GetPaginatedAsync(pageNumber, pageSize, search, filter, includes);
        }

        /// <summary>
        /// Get Carrier
        /// </summary>
        public async Task<PaginatedResult<Carrier>> Carrier_GetPaginated2Async(int pageNumber, int pageSize, string? search = null, List<Shared.Common.SerializableOrderCriterion>? serializableOrderCriteria = null, string[]? includes = null)
        {
            // Each serializable criterion is rebuilt as an OrderCriterion<Carrier> by
            // ToOrderCriterion. Because of the null-conditional operator, a null list stays null
            // instead of failing, and an empty list becomes an empty list.
            var orderCriteria = serializableOrderCriteria?.Select(soc => Shared.Common.SerializableOrderCriterion.ToOrderCriterion<Carrier>(soc)).ToList();
            // Unlike Carrier_GetPaginatedAsync, this overload takes no filter. The search text and
            // the converted criteria are the only ways to narrow and order the page.
            return await _carrierService.GetPaginated2Async(pageNumber, pageSize, search, orderCriteria, includes);
        }

        /// <summary>
        /// Get first Carrier
        /// </summary>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<Carrier?> Carrier_GetFirstAsync(
            List<OrderCriterion<Carrier>>? orderCriteria = null,
            string[]? includes = null)
        {
            // Here the criteria arrive already typed as OrderCriterion<Carrier>, unlike the
            // Paginated2 overload, and go to the service together with the includes.
            return await _carrierService.GetFirstAsync(orderCriteria, includes);
        }

        /// <summary>
        /// Get last Carrier
        /// </summary>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<Carrier?> Carrier_GetLastAsync(
            List<OrderCriterion<Carrier>>? orderCriteria = null,
            string[]? includes = null)
        {
            // This takes the same criteria and includes as Carrier_GetFirstAsync but calls
            // GetLastAsync. The nullable result covers the case where the service finds no
            // carrier.
            return await _carrierService.GetLastAsync(orderCriteria, includes);
        }

        /// <summary>
        /// Get next Carrier
        /// </summary>
        /// <param name="currentId"></param>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<Carrier?> Carrier_GetNextAsync(
            Guid currentId,
            List<OrderCriterion<Carrier>>? orderCriteria = null,
            string[]? includes = null)
        {
            // The currentId is the carrier the caller is positioned on. The service decides the
            // neighbour from it and the given ordering, and null can come back.
            return await _carrierService.GetNextAsync(currentId, orderCriteria, includes);
        }

        /// <summary>
        /// Get previous Carrier
        /// </summary>
        /// <param name="currentId"></param>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<Carrier?> Carrier_GetPreviousAsync(
            Guid currentId,
            List<OrderCriterion<Carrier>>? orderCriteria = null,
            string[]? includes = null)
        {
            // This takes the same arguments as Carrier_GetNextAsync but hands them to
            // GetPreviousAsync. The stepping direction is decided entirely by the service.
            return await _carrierService.GetPreviousAsync(currentId, orderCriteria, includes);
        }

        /// <summary>
        /// Add Carrier
        /// </summary>
        /// <param name="carrier"></param>
        /// <returns></returns>
        public async Task<Carrier> Carrier_AddAsync(Carrier carrier)
        {
            // The carrier is stored first. If AddAsync throws, the exception reaches the caller
            // and no Created notice is sent.
            var result = await _carrierService.AddAsync(carrier);

            // Other clients receive the carrier object the caller sent, not the result. Values the
            // service assigns reach them only if the service set them on that same object.
            Clients.Others.Carrier_Created(carrier);

            // The calling client is excluded from the broadcast, so this return value is how it
            // learns of the stored carrier.
            return result;
        }

        /// <summary>
        /// Update Carrier
        /// </summary>
        /// <param name="carrier"></param>
        /// <returns></returns>
        public async Task<Carrier> Carrier_UpdateAsync(Carrier carrier)
        {
            // An update follows the same order as an add: persist first, then notify
            // Clients.Others with the caller's carrier.
            var result = await _carrierService.UpdateAsync(carrier);

            // The notice is sent only after UpdateAsync completes. A failed update throws before
            // other clients hear anything.
            Clients.Others.Carrier_Updated(carrier);

            return result;
        }

        /// <summary>
        /// Delete Carrier
        /// </summary>
        /// <param name="carrier"></param>
        /// <returns></returns>
        public async Task<bool> Carrier_DeleteAsync(Carrier carrier)
        {
            // The service's boolean is kept for the return value but does not decide whether the
            // notice below is sent.
            var deleted = await _carrierService.DeleteAsync(carrier);

            // Carrier_Deleted goes out whether deleted is true or false, as long as DeleteAsync
            // did not throw.
            Clients.Others.Carrier_Deleted(carrier);

            return deleted;
        }

        /// <summary>
        /// Save many carriers (insert or update based on existence)
        /// </summary>
        /// <param name="carriers"></param>
        /// <returns></returns>
        public async Task<(int, int)> Carrier_SaveManyAsync(List<Carrier> carriers)
        {
            // The whole list goes to the service in one call. The returned pair of counts comes
            // back as a single tuple.
            var counts = await _carrierService.SaveManyAsync(carriers);

            // The two counts become the first two arguments of Carriers_Changed, with 0 as the
            // third. One notice covers the whole batch rather than one notice per carrier.
            Clients.Others.Carriers_Changed(counts.Item1, counts.Item2, 0);

            // The same pair the service produced is returned, so the caller and the other clients
            // see identical counts.
            return counts;
        }

        /// <summary>
        /// Get company data
        /// </summary>
        /// <returns></returns>
        public async Task<Company?> Company_GetAsync()
        {
            // This takes no arguments; which company record is read is up to the service. A null
            // result is passed back as null.
            return await _companyService.GetAsync();
        }

        /// <summary>
        /// Update company data
        /// </summary>
        /// <param name="company"></param>
        /// <returns></returns>
        public async Task<Company?> Company_UpdateAsync(Company company)
        {
            // The result is nullable, so the update can hand back null. The broadcast below does
            // not check it.
            var result = await _companyService.UpdateAsync(company);

            // Company_Updated carries the caller's company object and is sent even when the
            // service returned null.
            Clients.Others.Company_Updated(company);

            return result;
        }

        /// <summary>
        /// Get BOM by ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<BOM?> BOM_FindByIdAsync(Guid id, string[]? includes = null)
        {
            // A BOM is fetched by its own ID. A null includes array is forwarded unchanged.
            return await _bomService.FindByIdAsync(id, includes);
        }

        /// <summary>
        /// Get BOM by product id
        /// </summary>
        /// <param name="productId"></param>
        /// <returns></returns>
        public async Task<List<BOM>> BOM_GetByProductIdAsync(Guid productId, string[]? includes = null)
        {
            // A product ID can yield several BOMs, so the result is a list rather than one
            // nullable record.
            return await _bomService.GetByProductIdAsync(productId, includes);
        }

        /// <summary>
        /// Get all BOM
        /// </summary>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<BOM>> BOM_GetAllAsync(string[]? includes = null, bool includeDeleted = false)
        {
            // The BOM list passes through with the same includes and includeDeleted handling as
            // the other GetAll calls.
            return await _bomService.GetAllAsync(includes, includeDeleted);
        }

        /// <summary>
        /// Add BOM
        /// </summary>
        /// <param name="bom"></param>
        /// <returns></returns>
        public async Task<BOM> BOM_AddAsync(BOM bom)
        {
            // BOMs are stored with no broadcast. Other clients are not told from here that one was
            // added.
            var result = await _bomService.AddAsync(bom);

            return result;
        }

        /// <summary>
        /// Update BOM
        /// </summary>
        /// <param name="bom"></param>
        /// <returns></returns>
        public async Task<BOM> BOM_UpdateAsync(BOM bom)
        {
            // As with adding, no notice follows an update, so connected clients keep any BOM data
            // they already hold.
            var result = await _bomService.UpdateAsync(bom);

            return result;
        }

        /// <summary>
        /// Delete BOM
        /// </summary>
        /// <param name="bom"></param>
        /// <returns></returns>
        public async Task<bool> BOM_DeleteAsync(BOM bom)
        {
            // The deletion result is returned directly. BOM removals are not announced to other
            // clients.
            var deleted = await _bomService.DeleteAsync(bom);

            return deleted;
        }

        /// <summary>
        /// Get Country by Iso2
        /// </summary>
        /// <param name="iso2"></param>
        /// <returns></returns>
        public async Task<Country?> Country_FindByIso2Async(string iso2, string[]? includes = null)
        {
            // Countries are looked up by their two-letter ISO code. The string is forwarded as
            // given, so any case handling is left to the service.
            return await _countryService.FindByIso2Async(iso2, includes);
        }

        /// <summary>
        /// Get all Country
        /// </summary>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<Country>> Country_GetAllAsync(string[]? includes = null, bool includeDeleted = false)
        {
            // The full country list is returned as the service builds it, with no paging.
            return await _countryService.GetAllAsync(includes, includeDeleted);
        }

        /// <summary>
        /// Get Customer by ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<Customer?> Customer_FindByIdAsync(Guid id, string[]? includes = null)
        {
            // A customer is found by ID. A missing one comes back as null for the caller to check.
            return await _customerService.FindByIdAsync(id, includes);
        }

        /// <summary>
        /// Get Customer by Code
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public async Task<Customer?> Customer_FindByCodeAsync(string code, string[]? includes = null)
        {
            // The customer code is forwarded verbatim. Matching rules such as case sensitivity are
            // the service's concern.
            return await _customerService.FindByCodeAsync(code, includes);
        }

        /// <summary>
        /// Get Customer by VAT Number
        /// </summary>
        /// <param name="vatNumber"></param>
        /// <returns></returns>
        public async Task<Customer?> Customer_FindByVatNumberAsync(string vatNumber, string[]? includes = null)
        {
            // The VAT number goes to the customer service untouched, in the same way as the
            // carrier lookup.
            return await _customerService.FindByVatNumberAsync(vatNumber, includes);
        }

        /// <summary>
        /// Get all Customer
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<List<Customer>> Customer_GetAllAsync(CustomerFilter? filter = null, string[]? includes = null, bool includeDeleted = false)
        {
            // A null CustomerFilter is forwarded as null. The includes and includeDeleted follow
            // it in the same order the service expects.
            return await _customerService.GetAllAsync(filter, includes, includeDeleted);
        }

        /// <summary>
        /// Get Customer updated since a date
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public async Task<List<Customer>> Customer_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false)
        {
            // Only customers changed after dateTime are requested. The time value is passed on
            // without conversion.
            return await _customerService.GetUpdatedSinceAsync(dateTime, includes, includeDeleted);
        }

        /// <summary>
        /// Get Customer
        /// </summary>
        /// <param name="pageNumber"></param>
        /// <param name="pageSize"></param>
        /// <param name="search"></param>
        /// <returns></returns>
        public async Task<PaginatedResult<Customer>> Customer_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, CustomerFilter? filter = null, string[]? includes = null)
        {
            // This is the filtered paging variant. The search text and the filter both reach the
            // service, and neither is checked here.
            return await _customerService.GetPaginatedAsync(pageNumber, pageSize, search, filter, includes);
        }

        /// <summary>
        /// Get Customer
        /// </summary>
        public async Task<PaginatedResult<Customer>> Customer_GetPaginated2Async(int pageNumber, int pageSize, string? search = null, List<Shared.Common.SerializableOrderCriterion>? serializableOrderCriteria = null, string[]? includes = null)
        {
            // Each wire-format criterion becomes an OrderCriterion<Customer>. A null list stays
            // null because of the null-conditional Select.
            var orderCriteria = serializableOrderCriteria?.Select(soc => Shared.Common.SerializableOrderCriterion.ToOrderCriterion<Customer>(soc)).ToList();
            // This overload carries ordering instead of a CustomerFilter. Search and the converted
            // criteria are passed on together with the includes.
            return await _customerService.GetPaginated2Async(pageNumber, pageSize, search, orderCriteria, includes);
        }

        /// <summary>
        /// Get first Customer
        /// </summary>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<Customer?> Customer_GetFirstAsync(
            List<OrderCriterion<Customer>>? orderCriteria = null,
            string[]? includes = null)
        {
            // The typed criteria pick what counts as the first customer. With a null list, the
            // ordering is the service's default.
            return await _customerService.GetFirstAsync(orderCriteria, includes);
        }

        /// <summary>
        /// Get last Customer
        /// </summary>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<Customer?> Customer_GetLastAsync(
            List<OrderCriterion<Customer>>? orderCriteria = null,
            string[]? includes = null)
        {
            // The last customer is taken under the same criteria rules as the first.
            return await _customerService.GetLastAsync(orderCriteria, includes);
        }

        /// <summary>
        /// Get next Customer
        /// </summary>
        /// <param name="currentId"></param>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<Customer?> Customer_GetNextAsync(
            Guid currentId,
            List<OrderCriterion<Customer>>? orderCriteria = null,
            string[]? includes = null)
        {
            // The service steps forward from currentId under the given ordering. The result is
            // nullable, for instance at the end of the list.
            return await _customerService.GetNextAsync(currentId, orderCriteria, includes);
        }

        /// <summary>
        /// Get previous Customer
        /// </summary>
        /// <param name="currentId"></param>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<Customer?> Customer_GetPreviousAsync(
            Guid currentId,
            List<OrderCriterion<Customer>>? orderCriteria = null,
            string[]? includes = null)
        {
            // This mirrors Customer_GetNextAsync in the opposite direction, with identical
            // argument handling.
            return await _customerService.GetPreviousAsync(currentId, orderCriteria, includes);
        }

        /// <summary>
        /// Add Customer
        /// </summary>
        /// <param name="customer"></param>
        /// <returns></returns>
        public async Task<Customer> Customer_AddAsync(Customer customer)
        {
            // The add is awaited in full before anyone else is told. A failing add throws to the
            // caller with no broadcast.
            var result = await _customerService.AddAsync(customer);

            // The notice carries the caller's customer instance, not the service's result.
            Clients.Others.Customer_Created(customer);

            return result;
        }

        /// <summary>
        /// Update Customer
        /// </summary>
        /// <param name="customer"></param>
        /// <returns></returns>
        public async Task<Customer> Customer_UpdateAsync(Customer customer)
        {
            // The customer is persisted before Customer_Updated is sent. The notice again uses the
            // caller's object.
            var result = await _customerService.UpdateAsync(customer);

            Clients.Others.Customer_Updated(customer);

            return result;
        }

        /// <summary>
        /// Delete Customer
        /// </summary>
        /// <param name="customer"></param>
        /// <returns></returns>
        public async Task<bool> Customer_DeleteAsync(Customer customer)
        {
            // The boolean from DeleteAsync only becomes the return value.
            var deleted = await _customerService.DeleteAsync(customer);

            // Other clients are told of the deletion regardless of whether deleted is true.
            Clients.Others.Customer_Deleted(customer);

            return deleted;
        }

        /// <summary>
        /// Save many customers (insert or update based on existence)
        /// </summary>
        /// <param name="customers"></param>
        /// <returns></returns>
        public async Task<(int, int)> Customer_SaveManyAsync(List<Customer> customers)
        {
            // The batch is saved in one service call that returns two counts.
            var counts = await _customerService.SaveManyAsync(customers);

            // Customers_Changed receives the two counts plus a fixed 0 as its third argument, as
            // one notice for the whole batch.
            Clients.Others.Customers_Changed(counts.Item1, counts.Item2, 0);

            return counts;
        }

        /// <summary>
        /// Get documents
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<Document>> Document_GetAllAsync(DocumentFilter filter, string[]? includes = null, bool includeDeleted = false)
        {
            // The filter parameter has no default here, unlike most GetAll methods, so callers
            // must always send a DocumentFilter.
            return await _documentService.GetAllAsync(filter, includes, includeDeleted);
        }

        /// <summary>
        /// Get the number of documents
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<int> Document_GetCountAsync(DocumentFilter filter, string[]? includes = null, bool includeDeleted = false)
        {
            // This takes the same arguments as Document_GetAllAsync, so a count can be requested
            // with exactly the filter used for a list. The includes are forwarded even though only
            // a number comes back.
            return await _documentService.GetCountAsync(filter, includes, includeDeleted);
        }
        

        /// <summary>
        /// Get the document with its related documents
        /// </summary>
        /// <param name="id"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<List<Document>> Document_GetDocumentWithRelatedList(Guid id, string[]? includes = null)
        {
            // The service builds the returned list from the given document ID. The hub adds
            // nothing and sends no notice.
            return await _documentService.GetDocumentWithRelatedList(id, includes);
        }
        
        /// <summary>
        /// Sets the document status
        /// </summary>
        /// <param name="documentId"></param>
        /// <param name="documentStatusCode"></param>
        /// <returns></returns>
        public async Task<Document> Document_SetDocumentStatusAsync(Guid documentId, string documentStatusCode)
        {
            // The new status is named by its code, not by an ID. The service returns the document
            // it updated, and that object is what the hub uses.
            var document = await _documentService.SetDocumentStatusAsync(documentId, documentStatusCode);

            // Other clients receive the document as the service returned it, so they see the
            // stored status rather than the caller's copy.
            Clients.Others.Document_Updated(document);

            return document;
        }

        /// <summary>
        /// Saves a document and line
        /// </summary>
        /// <param name="document"></param>
        /// <returns></returns>
        public async Task<Document> Document_SaveDocumentAsync(Document document)
        {
            // This is captured before saving, so the choice of notice reflects the document as the
            // caller sent it. A null Id means Created; any other Id means Updated.
            var isNew = document.Id == null;

            // From here on the saved document, not the argument, is what gets broadcast and
            // returned.
            var savedDocument = await _documentService.SaveDocumentAsync(document);

            // A first save announces the document as created. A later save of the same document,
            // now carrying an Id, goes out as Document_Updated.
            if (isNew)
            {
                Clients.Others.Document_Created(savedDocument);
            } 
            else
            {
                Clients.Others.Document_Updated(savedDocument);
            }

            return savedDocument;
        }

        /// <summary>
        /// Sync many documents (insert or update based on existence)
        /// </summary>
        /// <param name="documents"></param>
        /// <returns></returns>
        public async Task<List<Document>> Document_SyncManyAsync(List<Document> documents)
        {
            // Each incoming document's ID is written to the console before syncing, one line per
            // document, so a large batch produces many lines.
            foreach (var doc in documents)
            {
                System.Console.WriteLine("Synching document " + doc.Id.ToString());
            }

            // No notice reaches other clients after a sync. The returned list is whatever the
            // service produced for the batch.
            return await _documentService.SyncManyAsync(documents);
        }

        /// <summary>
        /// Get the last date of a document by type and series
        /// </summary>
        /// <param name="documentTypeId"></param>
        /// <param name="seriesId"></param>
        /// <returns></returns>
        public async Task<DateTime?> Document_GetLastDateAsync(
            Guid? documentTypeId,
            Guid? seriesId
        )
        {
            // Both IDs may be null and are forwarded unchanged. What a null filter value means is
            // decided by the service.
            return await _documentService.GetLastDateAsync(documentTypeId, seriesId);
        }

        /// <summary>
        /// Get the last update date
        /// </summary>
        /// <param name="seriesId"></param>
        /// <param name="destinationLocationId"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<DateTime?> Document_GetLastUpdatedAtAsync(Guid? seriesId = null, Guid? destinationLocationId = null, bool includeDeleted = false)
        {
            // All three arguments are optional. The result is a nullable DateTime, so callers must
            // handle a null date.
            return await _documentService.GetLastUpdatedAtAsync(seriesId, destinationLocationId, includeDeleted);
        }

        /// <summary>
        /// Get the documents updated since a given date
        /// </summary>
        /// <param name="dateTime"></param>
        /// <param name="seriesId"></param>
        /// <param name="destinationLocationId"></param>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<Document>> Document_GetUpdatedSinceAsync(DateTime dateTime, Guid? seriesId, Guid? destinationLocationId = null, string[]? includes = null, bool includeDeleted = false)
        {
            // The seriesId has no default and must be supplied, even as null. The
            // destinationLocationId, includes and includeDeleted may be omitted.
            return await _documentService.GetUpdatedSinceAsync(dateTime, seriesId, destinationLocationId, includes, includeDeleted);
        }

        /// <summary>
        /// Get a document by its ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<Document?> Document_FindByIdAsync(Guid id, string[]? includes = null)
        {
            // A document is fetched by its ID, with optional includes, and may come back null.
            return await _documentService.FindByIdAsync(id, includes);
        }

        /// <summary>
        /// Get a document by its series barcode
        /// </summary>
        /// <param name="barcode"></param>
        /// <returns></returns>
        public async Task<Document?> Document_FindByBarcodeAsync(string barcode, string[]? includes = null)
        {
            // The barcode text is forwarded unchanged, and the service resolves it to at most one
            // document.
            return await _documentService.FindByBarcodeAsync(barcode, includes);
        }

        /// <summary>
        /// Get a document by its related document ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<Document?> Document_FindByRelatedDocumentIdAsync(Guid id, string[]? includes = null)
        {
            // The ID given here belongs to a related document, not to the document returned.
            return await _documentService.FindByRelatedDocumentIdAsync(id, includes);
        }

        /// <summary>
        /// Get paginated documents
        /// </summary>
        /// <param name="pageNumber"></param>
        /// <param name="pageSize"></param>
        /// <param name="search"></param>
        /// <param name="includeProperties"></param>
        /// <returns></returns>
        public async Task<PaginatedResult<Document>> Document_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includeProperties = null)
        {
            // The include list is named includeProperties here but is passed in the same position
            // that other methods use for includes.
            return await _documentService.GetPaginatedAsync(pageNumber, pageSize, search, includeProperties);
        }

        /// <summary>
        /// Get paginated documents by type and series
        /// </summary>
        /// <param name="documentTypeId"></param>
        /// <param name="seriesId"></param>
        /// <param name="pageNumber"></param>
        /// <param name="pageSize"></param>
        /// <param name="search"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<PaginatedResult<Document>> Document_GetPaginatedOfTypeAndSeriesAsync(
            Guid? documentTypeId,
            Guid? seriesId,
            int pageNumber,
            int pageSize,
            string? search = null,
            string[]? includes = null)
        {
            // The type and the series are optional here, unlike Document_GetFirstAsync and its
            // navigation siblings, which require both.
            return await _documentService.GetPaginatedOfTypeAndSeriesAsync(
                documentTypeId,
                seriesId,
                pageNumber,
                pageSize,
                search,
                includes);
        }

        /// <summary>
        /// Get first Document
        /// </summary>
        /// <param name="documentTypeId"></param>
        /// <param name="seriesId"></param>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<Document?> Document_GetFirstAsync(
            Guid documentTypeId,
            Guid seriesId,
            List<OrderCriterion<Document>>? orderCriteria = null,
            string[]? includes = null)
        {
            // The documentTypeId and seriesId are required Guids here. They go to the service
            // ahead of the ordering, so first and last are scoped by them.
            return await _documentService.GetFirstAsync(documentTypeId, seriesId, orderCriteria, includes);
        }

        /// <summary>
        /// Get last Document
        /// </summary>
        /// <param name="documentTypeId"></param>
        /// <param name="seriesId"></param>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<Document?> Document_GetLastAsync(
            Guid documentTypeId,
            Guid seriesId,
            List<OrderCriterion<Document>>? orderCriteria = null,
            string[]? includes = null)
        {
            // This takes the same scoping arguments as the first-document call; only the service
            // method differs.
            return await _documentService.GetLastAsync(documentTypeId, seriesId, orderCriteria, includes);
        }

        /// <summary>
        /// Get next Document
        /// </summary>
        /// <param name="documentTypeId"></param>
        /// <param name="seriesId"></param>
        /// <param name="currentId"></param>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<Document?> Document_GetNextAsync(
            Guid documentTypeId,
            Guid seriesId,
            Guid currentId,
            List<OrderCriterion<Document>>? orderCriteria = null,
            string[]? includes = null)
        {
            // The currentId comes after the type and series IDs. Argument order matters, because
            // all three are Guids and a swap would still compile.
            return await _documentService.GetNextAsync(documentTypeId, seriesId, currentId, orderCriteria, includes);
        }

        /// <summary>
        /// Get previous Document
        /// </summary>
        /// <param name="documentTypeId"></param>
        /// <param name="seriesId"></param>
        /// <param name="currentId"></param>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<Document?> Document_GetPreviousAsync(
            Guid documentTypeId,
            Guid seriesId,
            Guid currentId,
            List<OrderCriterion<Document>>? orderCriteria = null,
            string[]? includes = null)
        {
            // The previous document is requested with the same three Guids in the same order as
            // the next-document call.
            return await _documentService.GetPreviousAsync(documentTypeId, seriesId, currentId, orderCriteria, includes);
        }

        /// <summary>
        /// Get document lines
        /// </summary>
        /// <param name="documentId"></param>
        /// <returns></returns>
        public async Task<List<DocumentLine>> DocumentLine_GetByDocumentIdAsync(Guid documentId, string[]? includes = null)
        {
            // Lines are fetched by their parent document's ID, with optional includes.
            return await _documentLineService.GetByDocumentIdAsync(documentId, includes);
        }

        /// <summary>
        /// Add document line
        /// </summary>
        /// <param name="documentLine"></param>
        /// <returns></returns>
        public async Task<DocumentLine> DocumentLine_AddAsync(DocumentLine documentLine)
        {
            // A document line is added with no broadcast, so other clients are not told of it from
            // here.
            return await _documentLineService.AddAsync(documentLine);
        }

        /// <summary>
        /// Update document line
        /// </summary>
        /// <param name="documentLine"></param>
        /// <returns></returns>
        public async Task<DocumentLine> DocumentLine_UpdateAsync(DocumentLine documentLine)
        {
            // Line updates are likewise silent toward other clients. The updated line is returned
            // to the caller only.
            return await _documentLineService.UpdateAsync(documentLine);
        }

        /// <summary>
        /// Get document line allocations
        /// </summary>
        /// <param name="documentLineId"></param>
        /// <returns></returns>
        public async Task<List<DocumentLineAllocation>> DocumentLineAllocation_GetByDocumentLineIdAsync(Guid documentLineId, string[]? includes = null)
        {
            // Allocations are listed per document line ID. The hub adds no filtering.
            return await _documentLineAllocationService.GetByDocumentLineIdAsync(documentLineId, includes);
        }

        /// <summary>
        /// Get DocumentStatus by code
        /// </summary>
        public async Task<DocumentStatus?> DocumentStatus_FindByCodeAsync(string code, string[]? includes = null)
        {
            // A document status is resolved from its code string. A code with no match yields
            // null.
            return await _documentStatusService.FindByCodeAsync(code, includes);
        }

        /// <summary>
        /// Get all DocumentStatuses
        /// </summary>
        public async Task<List<DocumentStatus>> DocumentStatus_GetAllAsync(string[]? includes = null, bool includeDeleted = false)
        {
            // All statuses are returned, honouring includeDeleted, which defaults to false.
            return await _documentStatusService.GetAllAsync(includes, includeDeleted);
        }

        /// <summary>
        /// Get all DocumentStatuses updated since a date
        /// </summary>
        public async Task<List<DocumentStatus>> DocumentStatus_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false)
        {
            // Only statuses changed after dateTime are requested, with the usual includes and
            // includeDeleted.
            return await _documentStatusService.GetUpdatedSinceAsync(dateTime, includes, includeDeleted);
        }

        /// <summary>
        /// Get all document types
        /// </summary>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<DocumentType>> DocumentType_GetAllAsync(string[]? includes = null, bool includeDeleted = false)
        {
            // Document types are listed without paging or filtering in the hub.
            return await _documentTypeService.GetAllAsync(includes, includeDeleted);
        }

        /// <summary>
        /// Gets the document types updated since a given date and time.
        /// </summary>
        /// <param name="dateTime"></param>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<DocumentType>> DocumentType_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false)
        {
            // The incremental variant takes the timestamp first, then the includes and
            // includeDeleted.
            return await _documentTypeService.GetUpdatedSinceAsync(dateTime, includes, includeDeleted);
        }

        /// <summary>
        /// Get a document type and status mapping by its ID
        /// </summary>
        /// <param name="id"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<DocumentTypeDocumentStatusMapping?> DocumentTypeDocumentStatusMapping_FindByIdAsync(Guid id, string[]? includes = null)
        {
            // A single type-to-status mapping is looked up by its own ID.
            return await _documentTypeDocumentStatusMappingService.FindByIdAsync(id, includes);
        }

        /// <summary>
        /// Gets all document type and status mappings
        /// </summary>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<DocumentTypeDocumentStatusMapping>> DocumentTypeDocumentStatusMapping_GetAllAsync(string[]? includes = null, bool includeDeleted = false)
        {
            // The whole mapping list is returned, with deleted rows controlled by includeDeleted.
            return await _documentTypeDocumentStatusMappingService.GetAllAsync(includes, includeDeleted);
        }

        /// <summary>
        /// Gets all the document type and status mappings by document type ID
        /// </summary>
        /// <param name="documentTypeId"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<List<DocumentTypeDocumentStatusMapping>> DocumentTypeDocumentStatusMapping_GetByDocumentTypeIdAsync(Guid documentTypeId, string[]? includes = null)
        {
            // Mappings for one document type are requested by that type's ID. Any number may come
            // back.
            return await _documentTypeDocumentStatusMappingService.GetByDocumentTypeIdAsync(documentTypeId, includes);
        }

        /// <summary>
        /// Gets the document type and status mappings updated since a given date and time.
        /// </summary>
        /// <param name="dateTime"></param>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<DocumentTypeDocumentStatusMapping>> DocumentTypeDocumentStatusMapping_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false)
        {
            // Changed mappings since dateTime are forwarded as the service returns them.
            return await _documentTypeDocumentStatusMappingService.GetUpdatedSinceAsync(dateTime, includes, includeDeleted);
        }

        /// <summary>
        /// Get Driver by ID
        /// </summary>
        /// <param name="seriesId"></param>
        /// <returns></returns>
        public async Task<Driver?> Driver_FindByIdAsync(Guid seriesId, string[]? includes = null)
        {
            // The parameter is named seriesId, but it is the driver ID handed to FindByIdAsync.
            return await _driverService.FindByIdAsync(seriesId, includes);
        }

        /// <summary>
        /// Get all Driver
        /// </summary>
        /// <returns></returns>
        public async Task<List<Driver>> Driver_GetAllAsync(string[]? includes = null, bool includeDeleted = false)
        {
            // Drivers are listed with the standard includes and includeDeleted pair.
            return await _driverService.GetAllAsync(includes, includeDeleted);
        }

        /// <summary>
        /// Get Driver updated since a date
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public async Task<List<Driver>> Driver_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false)
        {
            // Incremental driver fetch: the timestamp is forwarded unchanged.
            return await _driverService.GetUpdatedSinceAsync(dateTime, includes, includeDeleted);
        }


        /// <summary>
        /// Get Driver
        /// </summary>
        /// <param name="pageNumber"></param>
        /// <param name="pageSize"></param>
        /// <param name="search"></param>
        /// <returns></returns>
        public async Task<PaginatedResult<Driver>> Driver_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includes = null)
        {
            // Driver paging takes search text but no filter or ordering. The arguments pass
            // through unchecked.
            return await _driverService.GetPaginatedAsync(pageNumber, pageSize, search, includes);
        }

        /// <summary>
        /// Get first Driver
        /// </summary>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<Driver?> Driver_GetFirstAsync(
            List<OrderCriterion<Driver>>? orderCriteria = null,
            string[]? includes = null)
        {
            // The typed criteria decide which driver counts as first.
            return await _driverService.GetFirstAsync(orderCriteria, includes);
        }

        /// <summary>
        /// Get last Driver
        /// </summary>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<Driver?> Driver_GetLastAsync(
            List<OrderCriterion<Driver>>? orderCriteria = null,
            string[]? includes = null)
        {
            // The last driver is chosen under the same optional criteria.
            return await _driverService.GetLastAsync(orderCriteria, includes);
        }

        /// <summary>
        /// Get next Driver
        /// </summary>
        /// <param name="currentId"></param>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<Driver?> Driver_GetNextAsync(
            Guid currentId,
            List<OrderCriterion<Driver>>? orderCriteria = null,
            string[]? includes = null)
        {
            // The service steps forward from currentId. A null result is possible and must be
            // handled by the caller.
            return await _driverService.GetNextAsync(currentId, orderCriteria, includes);
        }

        /// <summary>
        /// Get previous Driver
        /// </summary>
        /// <param name="currentId"></param>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<Driver?> Driver_GetPreviousAsync(
            Guid currentId,
            List<OrderCriterion<Driver>>? orderCriteria = null,
            string[]? includes = null)
        {
            // This is the backward counterpart of Driver_GetNextAsync, with the same arguments.
            return await _driverService.GetPreviousAsync(currentId, orderCriteria, includes);
        }

        /// <summary>
        /// Add Driver
        /// </summary>
        /// <param name="driver"></param>
        /// <returns></returns>
        public async Task<Driver> Driver_AddAsync(Driver driver)
        {
            // The driver is added before any notice. An exception here skips the broadcast.
            var result = await _driverService.AddAsync(driver);

            // Other clients get the driver instance the caller passed in.
            Clients.Others.Driver_Created(driver);

            return result;
        }

        /// <summary>
        /// Update Driver
        /// </summary>
        /// <param name="driver"></param>
        /// <returns></returns>
        public async Task<Driver> Driver_UpdateAsync(Driver driver)
        {
            // The update completes before Driver_Updated is sent.
            var result = await _driverService.UpdateAsync(driver);

            Clients.Others.Driver_Updated(driver);

            // A fixed text is written to the console after every driver update, after the notice
            // has been started.
            Console.WriteLine("Driver_Updated");

            return result;
        }

        /// <summary>
        /// Delete Driver
        /// </summary>
        /// <param name="driver"></param>
        /// <returns></returns>
        public async Task<bool> Driver_DeleteAsync(Driver driver)
        {
            // The deletion outcome is kept only for the return value.
            var deleted = await _driverService.DeleteAsync(driver);

            // Driver_Deleted is sent whatever the service reported.
            Clients.Others.Driver_Deleted(driver);

            return deleted;
        }

        /// <summary>
        /// Save many drivers (insert or update based on existence)
        /// </summary>
        /// <param name="drivers"></param>
        /// <returns></returns>
        public async Task<(int, int)> Driver_SaveManyAsync(List<Driver> drivers)
        {
            // Saving a batch returns two counts in a tuple, named counters here.
            var counters = await _driverService.SaveManyAsync(drivers);

            // Drivers_Changed gets the two counts and a constant 0, as one notice for the batch.
            Clients.Others.Drivers_Changed(counters.Item1, counters.Item2, 0);

            return counters;
        }

        /// <summary>
        /// Get all EggDefect
        /// </summary>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<EggDefect>> EggDefect_GetAllAsync(string[]? includes = null, bool includeDeleted = false)
        {
            // Egg defects are read-only through the hub; only a GetAll is offered.
            return await _eggDefectService.GetAllAsync(includes, includeDeleted);
        }

        /// <summary>
        /// Get all EggGraderType
        /// </summary>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<EggGraderType>> EggGraderType_GetAllAsync(string[]? includes = null, bool includeDeleted = false)
        {
            // Grader types are listed with the usual include options.
            return await _eggGraderTypeService.GetAllAsync(includes, includeDeleted);
        }

        /// <summary>
        /// Gets the EggGraderType(s) updated since a given date and time.
        /// </summary>
        /// <param name="dateTime"></param>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<EggGraderType>> EggGraderType_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false)
        {
            // Grader types changed since dateTime are returned for incremental refresh.
            return await _eggGraderTypeService.GetUpdatedSinceAsync(dateTime, includes, includeDeleted);
        }

        /// <summary>
        /// Get EggGraderType by ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<EggGraderType?> EggGraderType_FindByIdAsync(Guid id, string[]? includes = null)
        {
            // One grader type is found by ID, or null is returned.
            return await _eggGraderTypeService.FindByIdAsync(id, includes);
        }

        /// <summary>
        /// Get all EggGraderProductionSystemMapping
        /// </summary>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<EggGraderProductionSystemMapping>> EggGraderProductionSystemMapping_GetAllAsync(string[]? includes = null, bool includeDeleted = false)
        {
            // All grader and production-system mappings are returned as one list.
            return await _eggGraderProductionSystemMappingService.GetAllAsync(includes, includeDeleted);
        }

        /// <summary>
        /// Gets the EggGraderProductionSystemMapping(s) updated since a given date and time.
        /// </summary>
        /// <param name="dateTime"></param>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<EggGraderProductionSystemMapping>> EggGraderProductionSystemMapping_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false)
        {
            // Mappings changed after dateTime are forwarded with the includes and includeDeleted.
            return await _eggGraderProductionSystemMappingService.GetUpdatedSinceAsync(dateTime, includes, includeDeleted);
        }

        /// <summary>
        /// Get EggGraderProductionSystemMapping by ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<EggGraderProductionSystemMapping?> EggGraderProductionSystemMapping_FindByIdAsync(Guid id, string[]? includes = null)
        {
            // A single mapping is found by its own ID.
            return await _eggGraderProductionSystemMappingService.FindByIdAsync(id, includes);
        }

        /// <summary>
        /// Get EggGraderProductionSystemMappings by EggGraderId
        /// </summary>
        /// <param name="eggGraderId"></param>
        /// <returns></returns>
        public async Task<List<EggGraderProductionSystemMapping>> EggGraderProductionSystemMapping_GetByEggGraderIdAsync(Guid eggGraderId, string[]? includes = null)
        {
            // Mappings are selected by the grader they belong to.
            return await _eggGraderProductionSystemMappingService.GetByEggGraderIdAsync(eggGraderId, includes);
        }

        /// <summary>
        /// Add EggGraderProductionSystemMapping
        /// </summary>
        /// <param name="eggGraderProductionSystemMapping"></param>
        /// <returns></returns>
        public async Task<EggGraderProductionSystemMapping> EggGraderProductionSystemMapping_AddAsync(EggGraderProductionSystemMapping eggGraderProductionSystemMapping)
        {
            // Adding a mapping sends no notice, so other clients keep their current mapping lists.
            var result = await _eggGraderProductionSystemMappingService.AddAsync(eggGraderProductionSystemMapping);

            return result;
        }

        /// <summary>
        /// Update EggGraderProductionSystemMapping
        /// </summary>
        /// <param name="eggGraderProductionSystemMapping"></param>
        /// <returns></returns>
        public async Task<EggGraderProductionSystemMapping> EggGraderProductionSystemMapping_UpdateAsync(EggGraderProductionSystemMapping eggGraderProductionSystemMapping)
        {
            // Updates to mappings are also silent toward other clients.
            var result = await _eggGraderProductionSystemMappingService.UpdateAsync(eggGraderProductionSystemMapping);

            return result;
        }

        /// <summary>
        /// Delete EggGraderProductionSystemMapping
        /// </summary>
        /// <param name="eggGraderProductionSystemMapping"></param>
        /// <returns></returns>
        public async Task<bool> EggGraderProductionSystemMapping_DeleteAsync(EggGraderProductionSystemMapping eggGraderProductionSystemMapping)
        {
            // The deletion result is returned, and no deletion notice is broadcast.
            var deleted = await _eggGraderProductionSystemMappingService.DeleteAsync(eggGraderProductionSystemMapping);

            return deleted;
        }

        /// <summary>
        /// Get all EggGrader
        /// </summary>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<EggGrader>> EggGrader_GetAllAsync(string[]? includes = null, bool includeDeleted = false)
        {
            // Egg graders are listed with include and deleted options.
            return await _eggGraderService.GetAllAsync(includes, includeDeleted);
        }

        /// <summary>
        /// Gets the EggGrader(s) updated since a given date and time.
        /// </summary>
        /// <param name="dateTime"></param>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<EggGrader>> EggGrader_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false)
        {
            // Graders changed after dateTime are requested for incremental sync.
            return await _eggGraderService.GetUpdatedSinceAsync(dateTime, includes, includeDeleted);
        }

        /// <summary>
        /// Get EggGrader(s)
        /// </summary>
        /// <param name="pageNumber"></param>
        /// <param name="pageSize"></param>
        /// <param name="search"></param>
        /// <returns></returns>
        public async Task<PaginatedResult<EggGrader>> EggGrader_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includeProperties = null)
        {
            // Grader paging uses an includeProperties argument, forwarded in the includes
            // position.
            return await _eggGraderService.GetPaginatedAsync(pageNumber, pageSize, search, includeProperties);
        }

        /// <summary>
        /// Get EggGrader by ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<EggGrader?> EggGrader_FindByIdAsync(Guid id, string[]? includes = null)
        {
            // A grader is found by ID. A missing one is null.
            return await _eggGraderService.FindByIdAsync(id, includes);
        }

        /// <summary>
        /// Get EggGrader by Code
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public async Task<EggGrader?> EggGrader_FindByCodeAsync(string code, string[]? includes = null)
        {
            // A grader is found by code, and the code is passed on unchanged.
            return await _eggGraderService.FindByCodeAsync(code, includes);
        }

        /// <summary>
        /// Add EggGrader
        /// </summary>
        /// <param name="eggGrader"></param>
        /// <returns></returns>
        public async Task<EggGrader> EggGrader_AddAsync(EggGrader eggGrader)
        {
            // The grader is stored first, so a failure never produces a Created notice.
            var result = await _eggGraderService.AddAsync(eggGrader);

            // The notice carries the caller's grader object rather than the returned one.
            Clients.Others.EggGrader_Created(eggGrader);

            return result;
        }

        /// <summary>
        /// Update EggGrader
        /// </summary>
        /// <param name="eggGrader"></param>
        /// <returns></returns>
        public async Task<EggGrader> EggGrader_UpdateAsync(EggGrader eggGrader)
        {
            // The update is persisted before EggGrader_Updated goes to other clients.
            var result = await _eggGraderService.UpdateAsync(eggGrader);

            Clients.Others.EggGrader_Updated(eggGrader);

            return result;
        }

        /// <summary>
        /// Delete EggGrader
        /// </summary>
        /// <param name="eggGrader"></param>
        /// <returns></returns>
        public async Task<bool> EggGrader_DeleteAsync(EggGrader eggGrader)
        {
            // The boolean result is only returned. It does not gate the broadcast.
            var deleted = await _eggGraderService.DeleteAsync(eggGrader);

            // EggGrader_Deleted is sent whenever DeleteAsync completes without throwing.
            Clients.Others.EggGrader_Deleted(eggGrader);

            return deleted;
        }

        /// <summary>
        /// Get all EggGraderProduct
        /// </summary>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<EggGraderProduct>> EggGraderProduct_GetAllAsync(string[]? includes = null, bool includeDeleted = false)
        {
            // All grader products are returned in one list.
            return await _eggGraderProductService.GetAllAsync(includes, includeDeleted);
        }

        /// <summary>
        /// Get EggGraderProducts by EggGraderId
        /// </summary>
        /// <param name="eggGraderId"></param>
        /// <returns></returns>
        public async Task<List<EggGraderProduct>> EggGraderProduct_GetByEggGraderIdAsync(Guid eggGraderId, string[]? includes = null)
        {
            // Grader products are selected by the owning grader's ID.
            return await _eggGraderProductService.GetByEggGraderIdAsync(eggGraderId, includes);
        }

        /// <summary>
        /// Save EggGraderProduct(s)
        /// </summary>
        /// <param name="eggGraderProduct"></param>
        /// <returns></returns>
        public async Task<EggGraderProduct> EggGraderProduct_SaveAsync(EggGraderProduct eggGraderProduct)
        {
            // This is read before SaveAsync, so a null Id on the incoming object selects the
            // Created notice even if saving assigns one.
            var isNew = eggGraderProduct.Id == null;

            // The saved object returned by the service is what both the notice and the caller
            // receive.
            var returned = await _eggGraderProductService.SaveAsync(eggGraderProduct);

            if (isNew)
            {
                // New grader products are announced with the service's returned instance.
                Clients.Others.EggGraderProduct_Created(returned);
            }
            else
            {
                // Existing grader products, those sent with an Id, go out as updates.
                Clients.Others.EggGraderProduct_Updated(returned);
            }

            return returned;
        }

        /// <summary>
        /// Get all EggGrade
        /// </summary>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<EggGrade>> EggGrade_GetAllAsync(string[]? includes = null, bool includeDeleted = false)
        {
            // Egg grades are listed only. The hub offers no way to change them.
            return await _eggGradeService.GetAllAsync(includes, includeDeleted);
        }

        /// <summary>
        /// Get all EggProductionSystem
        /// </summary>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<EggProductionSystem>> EggProductionSystem_GetAllAsync(string[]? includes = null, bool includeDeleted = false)
        {
            // Production systems are listed with the usual options.
            return await _eggProductionSystemService.GetAllAsync(includes, includeDeleted);
        }

        /// <summary>
        /// Gets the EggProductionSystem(s) updated since a given date and time.
        /// </summary>
        /// <param name="dateTime"></param>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<EggProductionSystem>> EggProductionSystem_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false)
        {
            // Production systems changed since dateTime are returned.
            return await _eggProductionSystemService.GetUpdatedSinceAsync(dateTime, includes, includeDeleted);
        }

        /// <summary>
        /// Get EggSize By Id
        /// </summary>
        /// <param name="id"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<EggSize?> EggSize_FindByIdAsync(Guid id, string[]? includes = null)
        {
            // An egg size is looked up by ID, with optional includes.
            return await _eggSizeService.FindByIdAsync(id, includes);
        }

        /// <summary>
        /// Get all EggSize
        /// </summary>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<EggSize>> EggSize_GetAllAsync(string[]? includes = null, bool includeDeleted = false)
        {
            // All egg sizes are returned without paging.
            return await _eggSizeService.GetAllAsync(includes, includeDeleted);
        }

        /// <summary>
        /// Get first EggSize
        /// </summary>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<EggSize?> EggSize_GetFirstAsync(
            List<OrderCriterion<EggSize>>? orderCriteria = null,
            string[]? includes = null)
        {
            // The typed criteria determine which egg size is first.
            return await _eggSizeService.GetFirstAsync(orderCriteria, includes);
        }

        /// <summary>
        /// Get last EggSize
        /// </summary>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<EggSize?> EggSize_GetLastAsync(
            List<OrderCriterion<EggSize>>? orderCriteria = null,
            string[]? includes = null)
        {
            // The last egg size is chosen under the same criteria rules.
            return await _eggSizeService.GetLastAsync(orderCriteria, includes);
        }

        /// <summary>
        /// Get next EggSize
        /// </summary>
        /// <param name="currentId"></param>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<EggSize?> EggSize_GetNextAsync(
            Guid currentId,
            List<OrderCriterion<EggSize>>? orderCriteria = null,
            string[]? includes = null)
        {
            // The service steps forward from currentId. The result can be null.
            return await _eggSizeService.GetNextAsync(currentId, orderCriteria, includes);
        }

        /// <summary>
        /// Get previous EggSize
        /// </summary>
        /// <param name="currentId"></param>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<EggSize?> EggSize_GetPreviousAsync(
            Guid currentId,
            List<OrderCriterion<EggSize>>? orderCriteria = null,
            string[]? includes = null)
        {
            // Backward navigation uses the same three arguments as the forward call.
            return await _eggSizeService.GetPreviousAsync(currentId, orderCriteria, includes);
        }

        /// <summary>
        /// Add or update EggSize
        /// </summary>
        /// <param name="eggSize"></param>
        /// <returns></returns>
        public async Task<EggSize> EggSize_SaveAsync(EggSize eggSize)
        {
            // This is captured before the save, so a null Id on the incoming egg size selects
            // EggSize_Created and any other value selects EggSize_Updated.
            var isNew = eggSize.Id == null;

            // A single save call covers both insert and update. The service's result is what gets
            // broadcast.
            var returned = await _eggSizeService.SaveAsync(eggSize);

            if (isNew)
            {
                // Other clients receive the returned egg size, not the caller's argument.
                Clients.Others.EggSize_Created(returned);
            }
            else
            {
                // An egg size that arrived with an Id is announced as updated.
                Clients.Others.EggSize_Updated(returned);
            }

            return returned;
        }

        /// <summary>
        /// Get Employee by ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<Employee?> Employee_FindByIdAsync(Guid id, string[]? includes = null)
        {
            // An employee is found by ID and may be null.
            return await _employeeService.FindByIdAsync(id, includes);
        }

        /// <summary>
        /// Get Employee by Code
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public async Task<Employee?> Employee_FindByCodeAsync(string code, string[]? includes = null)
        {
            // An employee is found by code, passed as received.
            return await _employeeService.FindByCodeAsync(code, includes);
        }

        /// <summary>
        /// Get all Employee
        /// </summary>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<Employee>> Employee_GetAllAsync(string[]? includes = null, bool includeDeleted = false)
        {
            // All employees are returned, with deleted ones excluded unless includeDeleted is true
            // in the call.
            return await _employeeService.GetAllAsync(includes, includeDeleted);
        }

        /// <summary>
        /// Get Employee updated since a date
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public async Task<List<Employee>> Employee_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false)
        {
            // Employees changed after dateTime are requested.
            return await _employeeService.GetUpdatedSinceAsync(dateTime, includes, includeDeleted);
        }


        /// <summary>
        /// Get Employee
        /// </summary>
        /// <param name="pageNumber"></param>
        /// <param name="pageSize"></param>
        /// <param name="search"></param>
        /// <returns></returns>
        public async Task<PaginatedResult<Employee>> Employee_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includes = null)
        {
            // Employee paging has search text but no filter or ordering parameters.
            return await _employeeService.GetPaginatedAsync(pageNumber, pageSize, search, includes);
        }

        /// <summary>
        /// Get first Employee
        /// </summary>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<Employee?> Employee_GetFirstAsync(
            List<OrderCriterion<Employee>>? orderCriteria = null,
            string[]? includes = null)
        {
            // The typed ordering decides the first employee.
            return await _employeeService.GetFirstAsync(orderCriteria, includes);
        }

        /// <summary>
        /// Get last Employee
        /// </summary>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<Employee?> Employee_GetLastAsync(
            List<OrderCriterion<Employee>>? orderCriteria = null,
            string[]? includes = null)
        {
            // The last employee is taken under the same optional ordering.
            return await _employeeService.GetLastAsync(orderCriteria, includes);
        }

        /// <summary>
        /// Get next Employee
        /// </summary>
        /// <param name="currentId"></param>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<Employee?> Employee_GetNextAsync(
            Guid currentId,
            List<OrderCriterion<Employee>>? orderCriteria = null,
            string[]? includes = null)
        {
            // Forward step from currentId. A null result must be handled.
            return await _employeeService.GetNextAsync(currentId, orderCriteria, includes);
        }

        /// <summary>
        /// Get previous Employee
        /// </summary>
        /// <param name="currentId"></param>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<Employee?> Employee_GetPreviousAsync(
            Guid currentId,
            List<OrderCriterion<Employee>>? orderCriteria = null,
            string[]? includes = null)
        {
            // Backward step from currentId with identical arguments.
            return await _employeeService.GetPreviousAsync(currentId, orderCriteria, includes);
        }

        /// <summary>
        /// Add Employee
        /// </summary>
        /// <param name="employee"></param>
        /// <returns></returns>
        public async Task<Employee> Employee_AddAsync(Employee employee)
        {
            // The employee is persisted before other clients hear of it. A thrown exception
            // suppresses the notice.
            var result = await _employeeService.AddAsync(employee);

            // Employee_Created carries the caller's employee object.
            Clients.Others.Employee_Created(employee);

            return result;
        }

        /// <summary>
        /// Update Employee
        /// </summary>
        /// <param name="employee"></param>
        /// <returns></returns>
        public async Task<Employee> Employee_UpdateAsync(Employee employee)
        {
            // The update is completed first, and the notice follows.
            var result = await _employeeService.UpdateAsync(employee);

            Clients.Others.Employee_Updated(employee);

            return result;
        }

        /// <summary>
        /// Delete Employee
        /// </summary>
        /// <param name="employee"></param>
        /// <returns></returns>
        public async Task<bool> Employee_DeleteAsync(Employee employee)
        {
            // The boolean outcome is returned unchanged.
            var deleted = await _employeeService.DeleteAsync(employee);

            // The deletion is announced irrespective of that outcome.
            Clients.Others.Employee_Deleted(employee);

            return deleted;
        }

        /// <summary>
        /// Save many employees (insert or update based on existence)
        /// </summary>
        /// <param name="employees"></param>
        /// <returns></returns>
        public async Task<(int, int)> Employee_SaveManyAsync(List<Employee> employees)
        {
            // The batch save yields two counts.
            var counts = await _employeeService.SaveManyAsync(employees);

            // Employees_Changed gets the two counts plus 0, sent once per batch.
            Clients.Others.Employees_Changed(counts.Item1, counts.Item2, 0);

            return counts;
        }

        /// <summary>
        /// Find a HandlingUnit by label code
        /// </summary>
        /// <param name="labelCode"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<HandlingUnit?> HandlingUnit_FindByLabelCodeAsync(string labelCode, string[]? includes = null)
        {
            // Handling units are found by label code rather than by ID. The string is not checked
            // here.
            return await _handlingUnitService.FindByLabelCodeAsync(labelCode, includes);
        }

        /// <summary>
        /// Get all HandlingUnits matching a filter
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<HandlingUnit>> HandlingUnit_GetAllAsync(HandlingUnitFilter? filter = null, string[]? includes = null, bool includeDeleted = false)
        {
            // The filter is optional here, unlike Document_GetAllAsync. Null is forwarded as null.
            return await _handlingUnitService.GetAllAsync(filter, includes, includeDeleted);
        }
        
        /// <summary>
        /// Get the last update date
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<DateTime?> HandlingUnit_GetLastUpdatedAtAsync(HandlingUnitFilter? filter = null, bool includeDeleted = false)
        {
            // The latest update time for units matching the optional filter comes back nullable.
            return await _handlingUnitService.GetLastUpdatedAtAsync(filter, includeDeleted);
        }

        /// <summary>
        /// Get all HandlingUnits updated since a given date
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="includeDeleted"></param>
        public async Task<List<HandlingUnit>> HandlingUnit_GetUpdatedSinceAsync(DateTime dateTime, HandlingUnitFilter? filter = null, string[]? includes = null, bool includeDeleted = false)
        {
            // The filter sits between dateTime and includes, so positional callers must keep that
            // order.
            return await _handlingUnitService.GetUpdatedSinceAsync(dateTime, filter, includes, includeDeleted);
        }

        /// <summary>
        /// Get HandlingUnits by IDs
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public async Task<List<HandlingUnit>> HandlingUnit_GetByIdsAsync(IEnumerable<Guid> ids, string[]? includes = null)
        {
            // Any enumerable of IDs is accepted and handed to the service as is. It is not
            // materialised or de-duplicated here.
            return await _handlingUnitService.GetByIdsAsync(ids, includes);
        }
        
        /// <summary>
        /// Sync many handling units (insert or update based on existence)
        /// </summary>
        /// <param name="handlingUnits"></param>
        /// <returns></returns>
        public async Task<List<HandlingUnit>> HandlingUnit_SyncManyAsync(List<HandlingUnit> handlingUnits)
        {
            // Syncing handling units broadcasts nothing. The caller gets the service's resulting
            // list.
            return await _handlingUnitService.SyncManyAsync(handlingUnits);
        }

        /// <summary>
        /// Get all handling unit types
        /// </summary>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<HandlingUnitType>> HandlingUnitType_GetAllAsync(string[]? includes = null, bool includeDeleted = false)
        {
            // Handling unit types are listed with the usual options.
            return await _handlingUnitTypeService.GetAllAsync(includes, includeDeleted);
        }

        /// <summary>
        /// Find handling unit type
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<HandlingUnitType?> HandlingUnitType_FindByIdAsync(Guid id, string[]? includes = null)
        {
            // One type is found by ID, or null.
            return await _handlingUnitTypeService.FindByIdAsync(id, includes);
        }

        /// <summary>
        /// Gets the HandlingUnitType(s) updated since a given date and time.
        /// </summary>
        /// <param name="dateTime"></param>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<HandlingUnitType>> HandlingUnitType_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false)
        {
            // Types changed after dateTime are returned.
            return await _handlingUnitTypeService.GetUpdatedSinceAsync(dateTime, includes, includeDeleted);
        }

        /// <summary>
        /// Get HandlingUnitType(s)
        /// </summary>
        /// <param name="pageNumber"></param>
        /// <param name="pageSize"></param>
        /// <param name="search"></param>
        /// <returns></returns>
        public async Task<PaginatedResult<HandlingUnitType>> HandlingUnitType_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includes = null)
        {
            // Paging over types takes search and includes only.
            return await _handlingUnitTypeService.GetPaginatedAsync(pageNumber, pageSize, search, includes);
        }


        /// <summary>
        /// Get first HandlingUnitType
        /// </summary>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<HandlingUnitType?> HandlingUnitType_GetFirstAsync(
            List<OrderCriterion<HandlingUnitType>>? orderCriteria = null,
            string[]? includes = null)
        {
            // The criteria choose the first handling unit type.
            return await _handlingUnitTypeService.GetFirstAsync(orderCriteria, includes);
        }

        /// <summary>
        /// Get last HandlingUnitType
        /// </summary>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<HandlingUnitType?> HandlingUnitType_GetLastAsync(
            List<OrderCriterion<HandlingUnitType>>? orderCriteria = null,
            string[]? includes = null)
        {
            // The last type is chosen under the same criteria.
            return await _handlingUnitTypeService.GetLastAsync(orderCriteria, includes);
        }

        /// <summary>
        /// Get next HandlingUnitType
        /// </summary>
        /// <param name="currentId"></param>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<HandlingUnitType?> HandlingUnitType_GetNextAsync(
            Guid currentId,
            List<OrderCriterion<HandlingUnitType>>? orderCriteria = null,
            string[]? includes = null)
        {
            // Forward navigation starts from currentId.
            return await _handlingUnitTypeService.GetNextAsync(currentId, orderCriteria, includes);
        }

        /// <summary>
        /// Get previous HandlingUnitType
        /// </summary>
        /// <param name="currentId"></param>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<HandlingUnitType?> HandlingUnitType_GetPreviousAsync(
            Guid currentId,
            List<OrderCriterion<HandlingUnitType>>? orderCriteria = null,
            string[]? includes = null)
        {
            // Backward navigation mirrors the forward call.
            return await _handlingUnitTypeService.GetPreviousAsync(currentId, orderCriteria, includes);
        }

        /// <summary>
        /// Add handling unit type
        /// </summary>
        /// <param name="handlingUnitType"></param>
        /// <returns></returns>
        public async Task<HandlingUnitType> HandlingUnitType_AddAsync(HandlingUnitType handlingUnitType)
        {
            // The type is stored before the Created notice. A failure skips the notice.
            var result = await _handlingUnitTypeService.AddAsync(handlingUnitType);

            // The notice carries the caller's object.
            Clients.Others.HandlingUnitType_Created(handlingUnitType);

            return result;
        }

        /// <summary>
        /// Update handling unit type
        /// </summary>
        /// <param name="handlingUnitType"></param>
        /// <returns></returns>
        public async Task<HandlingUnitType> HandlingUnitType_UpdateAsync(HandlingUnitType handlingUnitType)
        {
            // The update is persisted before HandlingUnitType_Updated is sent.
            var result = await _handlingUnitTypeService.UpdateAsync(handlingUnitType);

            Clients.Others.HandlingUnitType_Updated(handlingUnitType);

            return result;
        }

        /// <summary>
        /// Delete handling unit type
        /// </summary>
        /// <param name="handlingUnitType"></param>
        /// <returns></returns>
        public async Task<bool> HandlingUnitType_DeleteAsync(HandlingUnitType handlingUnitType)
        {
            // The deleted flag is returned but does not control the broadcast.
            var deleted = await _handlingUnitTypeService.DeleteAsync(handlingUnitType);

            // HandlingUnitType_Deleted is sent after DeleteAsync completes, whatever it returned.
            Clients.Others.HandlingUnitType_Deleted(handlingUnitType);

            return deleted;
        }

        /// <summary>
        /// Get the stock in all locations
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public async Task<List<Shared.Data.Models.RawStockLevel>> Inventory_GetRawStockLevelsAsync(InventoryFilter? filter = null)
        {
            // An optional InventoryFilter narrows the raw stock rows. Null is passed through
            // unchanged.
            return await _inventoryService.GetRawStockLevelsAsync(filter);
        }

        /// <summary>
        /// Get grouped stock levels by location, product, expiry date, and packing date
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public async Task<List<Shared.Data.Models.StockLevel>> Inventory_GetStockLevelsAsync(InventoryFilter? filter = null)
        {
            // The grouped stock levels come from the same optional filter shape as the raw call.
            return await _inventoryService.GetStockLevelsAsync(filter);
        }

        /// <summary>
        /// Get handling units in a location
        /// </summary>
        /// <param name="locationId"></param>
        /// <param name="productTypeId"></param>
        /// <returns></returns>
        public async Task<List<HandlingUnit>> Inventory_GetHandlingUnitsInLocationAsync(Guid locationId, Guid? productTypeId = null, string[]? includes = null)
        {
            // The location is required and the product type is optional. A null productTypeId is
            // forwarded as null.
            return await _inventoryService.GetHandlingUnitsInLocationAsync(locationId, productTypeId, includes);
        }

        /// <summary>
        /// Get the stock movements
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public async Task<List<Shared.Data.Models.StockMovement>> Inventory_GetStockHistoryAsync(InventoryFilter? filter = null)
        {
            // The stock movement history uses the same optional InventoryFilter.
            return await _inventoryService.GetStockHistoryAsync(filter);
        }

        /// <summary>
        /// Get the stock balance of a product in all locations
        /// </summary>
        /// <param name="productId"></param>
        /// <returns></returns>
        public async Task<Shared.Data.Models.StockBalance?> Inventory_GetStockBalanceAsync(Guid productId)
        {
            // A balance is requested for one product ID and may be null.
            return await _inventoryService.GetStockBalanceAsync(productId);
        }

        /// <summary>
        /// Current stock per product based on HandlingUnitMoves.
        /// </summary>
        /// <param name="productIds"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public async Task<Dictionary<Guid, decimal>> Inventory_GetCurrentStockForProductsAsync(List<Guid> productIds, InventoryFilter? filter = null)
        {
            // The result is a dictionary from product ID to a decimal quantity. The productIds
            // list is required and forwarded as received, even when empty.
            return await _inventoryService.GetCurrentStockForProductsAsync(productIds, filter);
        }

        /// <summary>
        /// Current stock per product based on HandlingUnitMoves.
        /// </summary>
        /// <param name="productIds"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public async Task<List<Shared.Data.ValueObjects.ProductQuantity>> Inventory_GetCurrentStockForProductsAndPackagingsAsync(List<Guid> productIds, InventoryFilter? filter = null)
        {
            // This takes the same inputs as the per-product call but returns a list of
            // ProductQuantity values instead of one number per product ID.
            return await _inventoryService.GetCurrentStockForProductsAndPackagingsAsync(productIds, filter);
        }

        /// <summary>
        /// Get product and handling unit type mappings
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<ProductHandlingUnitTypeMapping>> ProductHandlingUnitTypeMapping_GetAllAsync(ProductHandlingUnitTypeMappingFilter? filter = null, string[]? includes = null, bool includeDeleted = false)
        {
            // The mapping filter, includes and includeDeleted are forwarded in that order. Each
            // may be omitted.
            return await _productHandlingUnitTypeMappingService.GetAllAsync(filter, includes, includeDeleted);
        }

        /// <summary>
        /// Get product and handling unit type mapping by its ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<ProductHandlingUnitTypeMapping?> ProductHandlingUnitTypeMapping_FindByIdAsync(Guid id, string[]? includes = null)
        {
            // A single product and handling unit type mapping is found by ID.
            return await _productHandlingUnitTypeMappingService.FindByIdAsync(id, includes);
        }

        /// <summary>
        /// Gets the product and handling unit type mappings updated since a given date and time.
        /// </summary>
        /// <param name="dateTime"></param>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<ProductHandlingUnitTypeMapping>> ProductHandlingUnitTypeMapping_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false)
        {
            // Mappings changed after dateTime are returned.
            return await _productHandlingUnitTypeMappingService.GetUpdatedSinceAsync(dateTime, includes, includeDeleted);
        }

        /// <summary>
        /// Get paginated product and handling unit type mappings
        /// </summary>
        /// <param name="pageNumber"></param>
        /// <param name="pageSize"></param>
        /// <param name="search"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<PaginatedResult<ProductHandlingUnitTypeMapping>> ProductHandlingUnitTypeMapping_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includes = null)
        {
            // Mapping paging takes search and includes.
            return await _productHandlingUnitTypeMappingService.GetPaginatedAsync(pageNumber, pageSize, search, includes);
        }

        /// <summary>
        /// Adds a product and handling unit type mapping
        /// </summary>
        /// <param name="productHandlingUnitTypeMapping"></param>
        /// <returns></returns>
        public async Task<ProductHandlingUnitTypeMapping> ProductHandlingUnitTypeMapping_AddAsync(ProductHandlingUnitTypeMapping productHandlingUnitTypeMapping)
        {
            // The mapping is stored first. Unlike the egg size mappings, changes to these mappings
            // are broadcast.
            var result = await _productHandlingUnitTypeMappingService.AddAsync(productHandlingUnitTypeMapping);

            // Other clients receive the caller's mapping object as created.
            Clients.Others.ProductHandlingUnitTypeMapping_Created(productHandlingUnitTypeMapping);

            return result;
        }

        /// <summary>
        /// Updates a product and handling unit type mapping
        /// </summary>
        /// <param name="productHandlingUnitTypeMapping"></param>
        /// <returns></returns>
        public async Task<ProductHandlingUnitTypeMapping> ProductHandlingUnitTypeMapping_UpdateAsync(ProductHandlingUnitTypeMapping productHandlingUnitTypeMapping)
        {
            // The mapping is updated before the notice is sent.
            var result = await _productHandlingUnitTypeMappingService.UpdateAsync(productHandlingUnitTypeMapping);

            Clients.Others.ProductHandlingUnitTypeMapping_Updated(productHandlingUnitTypeMapping);

            return result;
        }

        /// <summary>
        /// Deletes a product and handling unit type mapping
        /// </summary>
        /// <param name="productHandlingUnitTypeMapping"></param>
        /// <returns></returns>
        public async Task<bool> ProductHandlingUnitTypeMapping_DeleteAsync(ProductHandlingUnitTypeMapping productHandlingUnitTypeMapping)
        {
            // The deletion result is kept for the caller.
            var deleted = await _productHandlingUnitTypeMappingService.DeleteAsync(productHandlingUnitTypeMapping);

            // The deletion notice is sent regardless of the boolean.
            Clients.Others.ProductHandlingUnitTypeMapping_Deleted(productHandlingUnitTypeMapping);

            return deleted;
        }

        /// <summary>
        /// Get LocationType By Id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<LocationType?> LocationType_FindByIdAsync(Guid id, string[]? includes = null)
        {
            // A location type is found by ID.
            return await _locationTypeService.FindByIdAsync(id, includes);
        }

        /// <summary>
        /// Get LocationTypes
        /// </summary>
        /// <returns></returns>
        public async Task<List<LocationType>> LocationType_GetAllAsync(string[]? includes = null, bool includeDeleted = false)
        {
            // All location types are returned.
            return await _locationTypeService.GetAllAsync(includes, includeDeleted);
        }

        /// <summary>
        /// Gets the LocationType(s) updated since a given date and time.
        /// </summary>
        /// <param name="dateTime"></param>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<LocationType>> LocationType_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false)
        {
            // Location types changed after dateTime are requested.
            return await _locationTypeService.GetUpdatedSinceAsync(dateTime, includes, includeDeleted);
        }

        /// <summary>
        /// Get LocationById
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<Location?> Location_FindByIdAsync(Guid id, string[]? includes = null)
        {
            // A location is found by ID, with optional includes.
            return await _locationService.FindByIdAsync(id, includes);
        }

        /// <summary>
        /// Gets the Location(s) updated since a given date and time.
        /// </summary>
        /// <param name="dateTime"></param>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<Location>> Location_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false)
        {
            // Locations changed since dateTime are returned.
            return await _locationService.GetUpdatedSinceAsync(dateTime, includes, includeDeleted);
        }

        /// <summary>
        /// Get Locations
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<Location>> Location_GetAllAsync(LocationFilter? filter = null, string[]? includes = null, bool includeDeleted = false)
        {
            // An optional LocationFilter narrows the list. Null stays null.
            return await _locationService.GetAllAsync(filter, includes, includeDeleted);
        }

        /// <summary>
        /// Get paginated Locations
        /// </summary>
        /// <param name="pageNumber"></param>
        /// <param name="pageSize"></param>
        /// <param name="search"></param>
        /// <param name="filter"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<PaginatedResult<Location>> Location_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, LocationFilter? filter = null, string[]? includes = null)
        {
            // Paging accepts both search text and a LocationFilter, forwarded unchanged.
            return await _locationService.GetPaginatedAsync(pageNumber, pageSize, search, filter, includes);
        }

        /// <summary>
        /// Get first Location
        /// </summary>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<Location?> Location_GetFirstAsync(
            List<OrderCriterion<Location>>? orderCriteria = null,
            string[]? includes = null)
        {
            // The criteria pick the first location.
            return await _locationService.GetFirstAsync(orderCriteria, includes);
        }

        /// <summary>
        /// Get last Location
        /// </summary>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<Location?> Location_GetLastAsync(
            List<OrderCriterion<Location>>? orderCriteria = null,
            string[]? includes = null)
        {
            // The last location follows the same criteria rules.
            return await _locationService.GetLastAsync(orderCriteria, includes);
        }

        /// <summary>
        /// Get next Location
        /// </summary>
        /// <param name="currentId"></param>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<Location?> Location_GetNextAsync(
            Guid currentId,
            List<OrderCriterion<Location>>? orderCriteria = null,
            string[]? includes = null)
        {
            // Forward step from currentId. It may return null.
            return await _locationService.GetNextAsync(currentId, orderCriteria, includes);
        }

        /// <summary>
        /// Get previous Location
        /// </summary>
        /// <param name="currentId"></param>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<Location?> Location_GetPreviousAsync(
            Guid currentId,
            List<OrderCriterion<Location>>? orderCriteria = null,
            string[]? includes = null)
        {
            // Backward step with the same arguments.
            return await _locationService.GetPreviousAsync(currentId, orderCriteria, includes);
        }

        /// <summary>
        /// Add Location
        /// </summary>
        /// <param name="location"></param>
        /// <returns></returns>
        public async Task<Location> Location_AddAsync(Location location)
        {
            // The location is added before any notice. An exception skips the broadcast.
            var result = await _locationService.AddAsync(location);

            // Location_Created carries the caller's location object.
            Clients.Others.Location_Created(location);

            return result;
        }

        /// <summary>
        /// Update Location
        /// </summary>
        /// <param name="location"></param>
        /// <returns></returns>
        public async Task<Location> Location_UpdateAsync(Location location)
        {
            // The update is persisted before Location_Updated is sent.
            var result = await _locationService.UpdateAsync(location);

            Clients.Others.Location_Updated(location);

            return result;
        }

        /// <summary>
        /// Delete Location
        /// </summary>
        /// <param name="location"></param>
        /// <returns></returns>
        public async Task<bool> Location_DeleteAsync(Location location)
        {
            // The deleted flag is only returned.
            var deleted = await _locationService.DeleteAsync(location);

            // Location_Deleted is sent whatever the flag is.
            Clients.Others.Location_Deleted(location);

            return deleted;
        }

        /// <summary>
        /// Find a lot by ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<Lot?> Lot_FindByIdAsync(Guid id, string[]? includes = null)
        {
            // A lot is found by ID.
            return await _lotService.FindByIdAsync(id, includes);
        }

        /// <summary>
        /// Get lots by IDs
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public async Task<List<Lot>> Lot_GetByIdsAsync(IEnumerable<Guid> ids, string[]? includes = null)
        {
            // Lots are fetched for any enumerable of IDs, passed to the service unchanged.
            return await _lotService.GetByIdsAsync(ids, includes);
        }

        /// <summary>
        /// Gets the lots
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<List<Lot>> Lot_GetAllAsync(LotFilter? filter = null, string[]? includes = null)
        {
            // There is no includeDeleted parameter here, unlike most GetAll methods. Only the
            // filter and includes reach the service.
            return await _lotService.GetAllAsync(filter, includes);
        }
        
        /// <summary>
        /// Get the last update date
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<DateTime?> Lot_GetLastUpdatedAtAsync(LotFilter? filter = null, bool includeDeleted = false)
        {
            // The last update time for lots matching the optional filter. The result may be null.
            return await _lotService.GetLastUpdatedAtAsync(filter, includeDeleted);
        }
        
        /// <summary>
        /// Get the lots updated since a given date, considering a filter
        /// </summary>
        /// <param name="dateTime"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public async Task<List<Lot>> Lot_GetUpdatedSinceAsync(DateTime dateTime, LotFilter? filter = null, string[]? includes = null, bool includeDeleted = false)
        {
            // The filter follows dateTime, and the includes and includeDeleted come after it.
            return await _lotService.GetUpdatedSinceAsync(dateTime, filter, includes, includeDeleted);
        }

        /// <summary>
        /// Gets paginated lots
        /// </summary>
        /// <param name="pageNumber"></param>
        /// <param name="pageSize"></param>
        /// <param name="search"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<PaginatedResult<Lot>> Lot_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includes = null)
        {
            // Lot paging takes search and includes only.
            return await _lotService.GetPaginatedAsync(pageNumber, pageSize, search, includes);
        }

        /// <summary>
        /// Saves a lot (insert or update)
        /// </summary>
        /// <param name="lot"></param>
        /// <returns></returns>
        public async Task<Lot> Lot_SaveAsync(Lot lot)
        {
            // This is read before saving, so a null Id on the incoming lot selects Lot_Created and
            // any other value selects Lot_Updated.
            var isNew = lot.Id == null;

            // The saved lot returned by the service is what gets broadcast and returned.
            var savedLot = await _lotService.SaveAsync(lot);

            if (isNew)
            {
                // New lots are announced with the service's instance.
                Clients.Others.Lot_Created(savedLot);
            } 
            else
            {
                // Lots sent with an Id are announced as updates.
                Clients.Others.Lot_Updated(savedLot);
            }

            return savedLot;
        }

        /// <summary>
        /// Syncs many lots
        /// </summary>
        /// <param name="lots"></param>
        /// <returns></returns>
        public async Task<List<Lot>> Lot_SyncManyAsync(List<Lot> lots)
        {
            // A lot sync sends no notice to other clients.
            return await _lotService.SyncManyAsync(lots);
        }


        /// <summary>
        /// Get lot sequence
        /// </summary>
        /// <param name="seriesId"></param>
        /// <param name="packingCenterLocationId"></param>
        /// <param name="productionDate"></param>
        /// <returns></returns>
        public async Task<int> LotSequenceCounter_GetNextSequenceNumberAsync(Guid? seriesId, Guid? packingCenterLocationId, DateTime productionDate)
        {
            // The series and packing centre IDs are optional and the production date is required.
            // All three are passed to the service, which hands back the integer sequence number.
            return await _lotSequenceCounterService.GetNextSequenceNumberAsync(seriesId, packingCenterLocationId, productionDate);
        }

        /// <summary>
        /// Find lot type by id
        /// </summary>
        /// <param name="id"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<LotType?> LotType_FindByIdAsync(Guid id, string[]? includes = null)
        {
            // A lot type is found by ID.
            return await _lotTypeService.FindByIdAsync(id, includes);
        }

        /// <summary>
        /// Get all lot types
        /// </summary>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<LotType>> LotType_GetAllAsync(string[]? includes = null, bool includeDeleted = false)
        {
            // All lot types are returned.
            return await _lotTypeService.GetAllAsync(includes, includeDeleted);
        }

        /// <summary>
        /// Gets the LotType(s) updated since a given date and time.
        /// </summary>
        /// <param name="dateTime"></param>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<LotType>> LotType_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false)
        {
            // Lot types changed after dateTime are requested.
            return await _lotTypeService.GetUpdatedSinceAsync(dateTime, includes, includeDeleted);
        }

        /// <summary>
        /// Get packaging material stock
        /// </summary>
        /// <param name="packSpecProduct"></param>
        /// <param name="quantity"></param>
        /// <param name="locationId"></param>
        /// <returns></returns>
        public async Task<List<Shared.Data.Models.PackagingMaterialStockModel>> PackagingMaterial_GetPackagingMaterialStockAsync(
            PackSpecProduct packSpecProduct, decimal quantity, Guid locationId)
        {
            // The pack spec product, quantity and location are passed together. The service
            // returns one stock model per packaging material it reports.
            return await _packagingMaterialService.GetPackagingMaterialStockAsync(packSpecProduct, quantity, locationId);
        }

        /// <summary>
        /// Find PackSpec by ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<PackSpec?> PackSpec_FindByIdAsync(Guid id, string[]? includes = null)
        {
            // A pack spec is found by ID.
            return await _packSpecService.FindByIdAsync(id, includes);
        }

        /// <summary>
        /// Find PackSpec by code
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public async Task<PackSpec?> PackSpec_FindByCodeAsync(string code, string[]? includes = null)
        {
            // A pack spec is found by code, forwarded unchanged.
            return await _packSpecService.FindByCodeAsync(code, includes);
        }

        /// <summary>
        /// Get all PackSpecs
        /// </summary>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<PackSpec>> PackSpec_GetAllAsync(string[]? includes = null, bool includeDeleted = false)
        {
            // All pack specs are returned.
            return await _packSpecService.GetAllAsync(includes, includeDeleted);
        }

        /// <summary>
        /// Gets the pack specs updated since a given date and time.
        /// </summary>
        /// <param name="dateTime"></param>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<PackSpec>> PackSpec_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false)
        {
            // Pack specs changed after dateTime are requested.
            return await _packSpecService.GetUpdatedSinceAsync(dateTime, includes, includeDeleted);
        }

        /// <summary>
        /// Get paginated PackSpecs
        /// </summary>
        /// <param name="pageNumber"></param>
        /// <param name="pageSize"></param>
        /// <param name="search"></param>
        /// <returns></returns>
        public async Task<PaginatedResult<PackSpec>> PackSpec_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includes = null)
        {
            // Pack spec paging takes search and includes.
            return await _packSpecService.GetPaginatedAsync(pageNumber, pageSize, search, includes);
        }

        /// <summary>
        /// Get first PackSpec
        /// </summary>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<PackSpec?> PackSpec_GetFirstAsync(
            List<OrderCriterion<PackSpec>>? orderCriteria = null,
            string[]? includes = null)
        {
            // The criteria pick the first pack spec.
            return await _packSpecService.GetFirstAsync(orderCriteria, includes);
        }

        /// <summary>
        /// Get last PackSpec
        /// </summary>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<PackSpec?> PackSpec_GetLastAsync(
            List<OrderCriterion<PackSpec>>? orderCriteria = null,
            string[]? includes = null)
        {
            // The last pack spec follows the same criteria.
            return await _packSpecService.GetLastAsync(orderCriteria, includes);
        }

        /// <summary>
        /// Get next PackSpec
        /// </summary>
        /// <param name="currentId"></param>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<PackSpec?> PackSpec_GetNextAsync(
            Guid currentId,
            List<OrderCriterion<PackSpec>>? orderCriteria = null,
            string[]? includes = null)
        {
            // Forward navigation from currentId.
            return await _packSpecService.GetNextAsync(currentId, orderCriteria, includes);
        }

        /// <summary>
        /// Get previous PackSpec
        /// </summary>
        /// <param name="currentId"></param>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<PackSpec?> PackSpec_GetPreviousAsync(
            Guid currentId,
            List<OrderCriterion<PackSpec>>? orderCriteria = null,
            string[]? includes = null)
        {
            // Backward navigation from currentId.
            return await _packSpecService.GetPreviousAsync(currentId, orderCriteria, includes);
        }

        /// <summary>
        /// Add PackSpec
        /// </summary>
        /// <param name="packSpec"></param>
        /// <returns></returns>
        public async Task<PackSpec> PackSpec_AddAsync(PackSpec packSpec)
        {
            // The pack spec is stored before the Created notice.
            var result = await _packSpecService.AddAsync(packSpec);

            // Other clients get the caller's pack spec object.
            Clients.Others.PackSpec_Created(packSpec);

            return result;
        }

        /// <summary>
        /// Update PackSpec
        /// </summary>
        /// <param name="packSpec"></param>
        /// <returns></returns>
        public async Task<PackSpec> PackSpec_UpdateAsync(PackSpec packSpec)
        {
            // The update completes before PackSpec_Updated goes out.
            var result = await _packSpecService.UpdateAsync(packSpec);

            Clients.Others.PackSpec_Updated(packSpec);

            return result;
        }

        /// <summary>
        /// Delete PackSpec
        /// </summary>
        /// <param name="packSpec"></param>
        /// <returns></returns>
        public async Task<bool> PackSpec_DeleteAsync(PackSpec packSpec)
        {
            // The deleted flag is returned unchanged.
            var deleted = await _packSpecService.DeleteAsync(packSpec);

            // The deletion notice is sent regardless of that flag.
            Clients.Others.PackSpec_Deleted(packSpec);

            return deleted;
        }

        /// <summary>
        /// Get all PackSpecLevel
        /// </summary>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<PackSpecLevel>> PackSpecLevel_GetAllAsync(string[]? includes = null, bool includeDeleted = false)
        {
            // Pack spec levels can only be listed through the hub.
            return await _packSpecLevelService.GetAllAsync(includes, includeDeleted);
        }

        /// <summary>
        /// Get all PackSpecMaterial
        /// </summary>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<PackSpecMaterial>> PackSpecMaterial_GetAllAsync(string[]? includes = null, bool includeDeleted = false)
        {
            // Pack spec materials are likewise listed only.
            return await _packSpecMaterialService.GetAllAsync(includes, includeDeleted);
        }

        /// <summary>
        /// Get all PackSpecProduct
        /// </summary>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<PackSpecProduct>> PackSpecProduct_GetAllAsync(string[]? includes = null, bool includeDeleted = false)
        {
            // All pack spec products are returned.
            return await _packSpecProductService.GetAllAsync(includes, includeDeleted);
        }

        /// <summary>
        /// Get PackSpecProduct by product id
        /// </summary>
        /// <param name="productId"></param>
        /// <returns></returns>
        public async Task<List<PackSpecProduct>> PackSpecProduct_GetByProductIdAsync(Guid productId, string[]? includes = null)
        {
            // Pack spec products are selected by product ID, and a list comes back.
            return await _packSpecProductService.GetByProductIdAsync(productId, includes);
        }

        /// <summary>
        /// Get all product types
        /// </summary>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<ProductType>> ProductType_GetAllAsync(string[] includes, bool includeDeleted = false)
        {
            // The includes parameter is required here, with no null default, so every caller must
            // pass an array.
            return await _productTypeService.GetAllAsync(includes, includeDeleted);
        }

        /// <summary>
        /// Find Product by ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<Product?> Product_FindByIdAsync(Guid id, string[]? includes = null)
        {
            // A product is found by ID.
            return await _productService.FindByIdAsync(id, includes);
        }

        /// <summary>
        /// Find Product by reference
        /// </summary>
        /// <param name="reference"></param>
        /// <returns></returns>
        public async Task<Product?> Product_FindByReferenceAsync(string reference, string[]? includes = null)
        {
            // A product is found by its reference string.
            return await _productService.FindByReferenceAsync(reference, includes);
        }

        /// <summary>
        /// Find Product by barcode
        /// </summary>
        /// <param name="barcode"></param>
        /// <returns></returns>
        public async Task<Product?> Product_FindByBarcodeAsync(string barcode, string[]? includes = null)
        {
            // A product is found by barcode. The text is forwarded unchanged.
            return await _productService.FindByBarcodeAsync(barcode, includes);
        }

        /// <summary>
        /// Find Product by supplier reference
        /// </summary>
        /// <param name="supplierId"></param>
        /// <param name="reference"></param>
        /// <returns></returns>
        public async Task<Product?> Product_FindBySupplierReferenceAsync(Guid supplierId, string reference, string[]? includes = null)
        {
            // The supplier ID and that supplier's reference are both required for this lookup.
            return await _productService.FindBySupplierReferenceAsync(supplierId, reference, includes);
        }

        /// <summary>
        /// Find Product by supplier GTIN
        /// </summary>
        /// <param name="supplierId"></param>
        /// <param name="gtin"></param>
        /// <returns></returns>
        public async Task<Product?> Product_FindBySupplierGTINAsync(Guid supplierId, string gtin, string[]? includes = null)
        {
            // The supplier ID and GTIN identify the product together.
            return await _productService.FindBySupplierGTINAsync(supplierId, gtin, includes);
        }

        /// <summary>
        /// Find Product by packaging GTIN
        /// </summary>
        /// <param name="gtin"></param>
        /// <returns></returns>
        public async Task<Product?> Product_FindByPackagingGTINAsync(string gtin, string[]? includes = null)
        {
            // The GTIN here is matched against packagings, not against a supplier, so no supplier
            // ID is needed.
            return await _productService.FindByPackagingGTINAsync(gtin, includes);
        }

        /// <summary>
        /// Get all Product
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<List<Product>> Product_GetAllAsync(ProductFilter? filter = null, string[]? includes = null)
        {
            // There is no includeDeleted parameter. Only the optional ProductFilter and includes
            // are forwarded.
            return await _productService.GetAllAsync(filter, includes);
        }

        /// <summary>
        /// Get Products of a specified type
        /// </summary>
        /// <param name="productTypeId"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<List<Product>> Product_GetOfTypeAsync(Guid productTypeId, string[]? includes = null)
        {
            // Products are selected by product type ID.
            return await _productService.GetOfTypeAsync(productTypeId, includes);
        }

        /// <summary>
        /// Get Product updated since a date
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public async Task<List<Product>> Product_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false)
        {
            // Products changed after dateTime are requested.
            return await _productService.GetUpdatedSinceAsync(dateTime, includes, includeDeleted);
        }


        /// <summary>
        /// Get Product
        /// </summary>
        /// <param name="pageNumber"></param>
        /// <param name="pageSize"></param>
        /// <param name="search"></param>
        /// <returns></returns>
        public async Task<PaginatedResult<Product>> Product_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, ProductFilter? filter = null, string[]? includes = null)
        {
            // Product paging accepts search text and a ProductFilter together.
            return await _productService.GetPaginatedAsync(pageNumber, pageSize, search, filter, includes);
        }

        /// <summary>
        /// Get first Product
        /// </summary>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<Product?> Product_GetFirstAsync(
            List<OrderCriterion<Product>>? orderCriteria = null,
            string[]? includes = null)
        {
            // The criteria pick the first product.
            return await _productService.GetFirstAsync(orderCriteria, includes);
        }

        /// <summary>
        /// Get last Product
        /// </summary>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<Product?> Product_GetLastAsync(
            List<OrderCriterion<Product>>? orderCriteria = null,
            string[]? includes = null)
        {
            // The last product follows the same criteria.
            return await _productService.GetLastAsync(orderCriteria, includes);
        }

        /// <summary>
        /// Get next Product
        /// </summary>
        /// <param name="currentId"></param>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<Product?> Product_GetNextAsync(
            Guid currentId,
            List<OrderCriterion<Product>>? orderCriteria = null,
            string[]? includes = null)
        {
            // Forward step from currentId. It may return null.
            return await _productService.GetNextAsync(currentId, orderCriteria, includes);
        }

        /// <summary>
        /// Get previous Product
        /// </summary>
        /// <param name="currentId"></param>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<Product?> Product_GetPreviousAsync(
            Guid currentId,
            List<OrderCriterion<Product>>? orderCriteria = null,
            string[]? includes = null)
        {
            // Backward step with identical arguments.
            return await _productService.GetPreviousAsync(currentId, orderCriteria, includes);
        }

        /// <summary>
        /// Add Product
        /// </summary>
        /// <param name="product"></param>
        /// <returns></returns>
        public async Task<Product> Product_AddAsync(Product product)
        {
            // The product is stored before other clients are told. A failure skips the notice.
            var result = await _productService.AddAsync(product);

            // Product_Created carries the caller's product object.
            Clients.Others.Product_Created(product);

            return result;
        }

        /// <summary>
        /// Update Product
        /// </summary>
        /// <param name="product"></param>
        /// <returns></returns>
        public async Task<Product> Product_UpdateAsync(Product product)
        {
            // The update is persisted before Product_Updated is sent.
            var result = await _productService.UpdateAsync(product);

            Clients.Others.Product_Updated(product);

            return result;
        }

        /// <summary>
        /// Delete Product
        /// </summary>
        /// <param name="product"></param>
        /// <returns></returns>
        public async Task<bool> Product_DeleteAsync(Product product)
        {
            // The deleted flag is returned only.
            var deleted = await _productService.DeleteAsync(product);

            // Product_Deleted is sent regardless of the flag.
            Clients.Others.Product_Deleted(product);

            return deleted;
        }

        /// <summary>
        /// Save many products (insert or update based on existence)
        /// </summary>
        /// <param name="products"></param>
        /// <returns></returns>
        public async Task<(int, int)> Product_SaveManyAsync(List<Product> products)
        {
            // The product batch save returns two counts.
            var counts = await _productService.SaveManyAsync(products);

            // Products_Changed gets the two counts plus 0, as one notice for the batch.
            Clients.Others.Products_Changed(counts.Item1, counts.Item2, 0);

            return counts;
        }

        /// <summary>
        /// Get ProductEggSizeMapping
        /// </summary>
        /// <returns></returns>
        public async Task<List<ProductEggSizeMapping>> ProductEggSizeMapping_GetAllAsync(ProductEggSizeMappingFilter? filter = null, string[]? includes = null, bool includeDeleted = false)
        {
            // All three arguments are optional and forwarded in order.
            return await _productEggSizeMappingService.GetAllAsync(filter, includes, includeDeleted);
        }

        /// <summary>
        /// Gets the ProductEggSizeMapping(s) updated since a given date and time.
        /// </summary>
        /// <param name="dateTime"></param>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<ProductEggSizeMapping>> ProductEggSizeMapping_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false)
        {
            // Mappings changed after dateTime are returned.
            return await _productEggSizeMappingService.GetUpdatedSinceAsync(dateTime, includes, includeDeleted);
        }

        /// <summary>
        /// Get ProductEggSizeMapping by ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<ProductEggSizeMapping?> ProductEggSizeMapping_FindByIdAsync(Guid id, string[]? includes = null)
        {
            // A single egg size mapping is found by ID.
            return await _productEggSizeMappingService.FindByIdAsync(id, includes);
        }

        /// <summary>
        /// Get ProductEggSizeMappings by productId
        /// </summary>
        /// <param name="productId"></param>
        /// <returns></returns>
        public async Task<List<ProductEggSizeMapping>> ProductEggSizeMapping_GetByProductIdAsync(Guid productId, string[]? includes = null)
        {
            // Mappings for one product are selected by its ID.
            return await _productEggSizeMappingService.GetByProductIdAsync(productId, includes);
        }

        /// <summary>
        /// Add ProductEggSizeMapping
        /// </summary>
        /// <param name="productEggSizeMapping"></param>
        /// <returns></returns>
        public async Task<ProductEggSizeMapping> ProductEggSizeMapping_AddAsync(ProductEggSizeMapping productEggSizeMapping)
        {
            // Adding an egg size mapping sends no notice to other clients.
            var returned = await _productEggSizeMappingService.AddAsync(productEggSizeMapping);

            return returned;
        }

        /// <summary>
        /// Update ProductEggSizeMapping
        /// </summary>
        /// <param name="productEggSizeMapping"></param>
        /// <returns></returns>
        public async Task<ProductEggSizeMapping> ProductEggSizeMapping_UpdateAsync(ProductEggSizeMapping productEggSizeMapping)
        {
            // Updating a mapping is also silent toward other clients.
            var returned = await _productEggSizeMappingService.UpdateAsync(productEggSizeMapping);

            return returned;
        }

        /// <summary>
        /// Delete ProductEggSizeMapping
        /// </summary>
        /// <param name="productEggSizeMapping"></param>
        /// <returns></returns>
        public async Task<bool> ProductEggSizeMapping_DeleteAsync(ProductEggSizeMapping productEggSizeMapping)
        {
            // The deletion result is returned, and no notice is sent.
            var deleted = await _productEggSizeMappingService.DeleteAsync(productEggSizeMapping);

            return deleted;
        }

        /// <summary>
        /// Save ProductionBatch
        /// </summary>
        /// <param name="productionBatch"></param>
        /// <returns></returns>
        public async Task<ProductionBatch> ProductionBatch_SaveAsync(ProductionBatch productionBatch)
        {
            var isNew = productionBatch.Id == null;

            // The batch is saved through a single SaveAsync call, and other clients are not
            // notified.
            var returned = await _productionBatchService.SaveAsync(productionBatch);

            return returned;
        }

        /// <summary>
        /// Get all product packagings
        /// </summary>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<ProductPackaging>> ProductPackaging_GetAllAsync(string[]? includes = null, bool includeDeleted = false)
        {
            // All product packagings are returned.
            return await _productPackagingService.GetAllAsync(includes, includeDeleted);
        }

        /// <summary>
        /// Find ProductionRun By Id
        /// </summary>
        /// <param name="id"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<ProductionRun?> ProductionRun_FindByIdAsync(Guid id, string[]? includes = null)
        {
            // A production run is found by ID.
            return await _productionRunService.FindByIdAsync(id, includes);
        }

        /// <summary>
        /// Find unfinished ProductionRun by EggGrader Id
        /// </summary>
        /// <param name="eggGraderId"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<ProductionRun?> ProductionRun_FindUnfinishedAsync(Guid eggGraderId, string[]? includes = null)
        {
            // The hub name says unfinished, and the service call is scoped by egg grader ID. At
            // most one run comes back, or null.
            return await _productionRunService.FindUnfinishedByEggGraderIdAsync(eggGraderId, includes);
        }

        /// <summary>
        /// Get all ProductionRuns
        /// </summary>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<ProductionRun>> ProductionRun_GetAllAsync(string[]? includes = null, bool includeDeleted = false)
        {
            // All production runs are returned.
            return await _productionRunService.GetAllAsync(includes, includeDeleted);
        }


        /// <summary>
        /// Get all Unfinished ProductionRuns
        /// </summary>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<List<ProductionRun>> ProductionRun_GetUnfinishedAsync(string[]? includes = null)
        {
            // Only includes are taken here; there is no includeDeleted option.
            return await _productionRunService.GetUnfinishedAsync(includes);
        }

        /// <summary>
        /// Save ProductionRun
        /// </summary>
        /// <param name="productionRun"></param>
        /// <returns></returns>
        public async Task<ProductionRun> ProductionRun_SaveAsync(ProductionRun productionRun)
        {
            // This is checked before the save, so a null Id on the incoming run selects
            // ProductionRun_Created.
            var isNew = productionRun.Id == null;

            // The run returned by the service is what both the notice and the caller receive.
            var returned = await _productionRunService.SaveAsync(productionRun);

            if (isNew)
            {
                // New runs are announced with the saved instance.
                Clients.Others.ProductionRun_Created(returned);
            }
            else
            {
                // Runs sent with an Id are announced as updates.
                Clients.Others.ProductionRun_Updated(returned);
            }

            return returned;
        }

        /// <summary>
        /// Delete ProductionRun
        /// </summary>
        /// <param name="productionRun"></param>
        /// <returns></returns>
        public async Task<bool> ProductionRun_DeleteAsync(ProductionRun productionRun)
        {
            // The deletion result is kept for the return value.
            var result = await _productionRunService.DeleteAsync(productionRun);

            // The deletion notice carries the caller's run and is sent regardless of the result.
            Clients.Others.ProductionRun_Deleted(productionRun);

            return result;
        }

        /// <summary>
        /// Increment ProductionRun ProductQuantity
        /// </summary>
        /// <param name="eggGraderId"></param>
        /// <param name="gtin"></param>
        /// <returns></returns>
        public async Task<ProductionRun> ProductionRun_IncrementProductionRunProductQuantityByEggGraderIdAsync(Guid eggGraderId, string gtin)
        {
            // The grader ID and GTIN go to the service, which returns the run it changed. No
            // quantity argument is passed.
            var result = await _productionRunService.IncrementProductionRunProductQuantityByEggGraderIdAsync(eggGraderId, gtin);

            // Other clients receive the changed run, so their counts follow each increment.
            Clients.Others.ProductionRun_Updated(result);

            return result;
        }

        /// <summary>
        /// Get all ProductionRunStatuses
        /// </summary>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<ProductionRunStatus>> ProductionRunStatus_GetAllAsync(string[]? includes = null, bool includeDeleted = false)
        {
            // Run statuses can only be listed.
            return await _productionRunStatusService.GetAllAsync(includes, includeDeleted);
        }

        /// <summary>
        /// Get all ProductionRunSupplyStatus
        /// </summary>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<ProductionRunSupplyStatus>> ProductionRunSupplyStatus_GetAllAsync(string[]? includes = null, bool includeDeleted = false)
        {
            // Supply statuses can only be listed.
            return await _productionRunSupplyStatusService.GetAllAsync(includes, includeDeleted);
        }

        /// <summary>
        /// Get all ProductionStates
        /// </summary>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<ProductionState>> ProductionState_GetAllAsync(string[]? includes = null, bool includeDeleted = false)
        {
            // Production states can only be listed.
            return await _productionStateService.GetAllAsync(includes, includeDeleted);
        }

        /// <summary>
        /// Find series by ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<Series?> Series_FindByIdAsync(Guid id, string[]? includes = null)
        {
            // A series is found by ID.
            return await _seriesService.FindByIdAsync(id, includes);
        }

        /// <summary>
        /// Find series by code
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public async Task<Series?> Series_FindByCodeAsync(string code, string[]? includes = null)
        {
            // A series is found by code.
            return await _seriesService.FindByCodeAsync(code, includes);
        }

        /// <summary>
        /// Get all series
        /// </summary>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<Series>> Series_GetAllAsync(string[]? includes = null, bool includeDeleted = false)
        {
            // All series are returned.
            return await _seriesService.GetAllAsync(includes, includeDeleted);
        }

        /// <summary>
        /// Gets the series updated since a given date and time.
        /// </summary>
        /// <param name="dateTime"></param>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<Series>> Series_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false)
        {
            // Series changed after dateTime are requested.
            return await _seriesService.GetUpdatedSinceAsync(dateTime, includes, includeDeleted);
        }

        /// <summary>
        /// Get Series
        /// </summary>
        /// <param name="pageNumber"></param>
        /// <param name="pageSize"></param>
        /// <param name="search"></param>
        /// <returns></returns>
        public async Task<PaginatedResult<Series>> Series_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includes = null)
        {
            // Series paging takes search and includes.
            return await _seriesService.GetPaginatedAsync(pageNumber, pageSize, search, includes);
        }

        /// <summary>
        /// Get first series
        /// </summary>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<Series?> Series_GetFirstAsync(
            List<OrderCriterion<Series>>? orderCriteria = null,
            string[]? includes = null)
        {
            // The criteria pick the first series.
            return await _seriesService.GetFirstAsync(orderCriteria, includes);
        }

        /// <summary>
        /// Get last series
        /// </summary>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<Series?> Series_GetLastAsync(
            List<OrderCriterion<Series>>? orderCriteria = null,
            string[]? includes = null)
        {
            // The last series follows the same criteria.
            return await _seriesService.GetLastAsync(orderCriteria, includes);
        }

        /// <summary>
        /// Get next series
        /// </summary>
        /// <param name="currentId"></param>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<Series?> Series_GetNextAsync(
            Guid currentId,
            List<OrderCriterion<Series>>? orderCriteria = null,
            string[]? includes = null)
        {
            // Forward step from currentId.
            return await _seriesService.GetNextAsync(currentId, orderCriteria, includes);
        }

        /// <summary>
        /// Get previous series
        /// </summary>
        /// <param name="currentId"></param>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<Series?> Series_GetPreviousAsync(
            Guid currentId,
            List<OrderCriterion<Series>>? orderCriteria = null,
            string[]? includes = null)
        {
            // Backward step from currentId.
            return await _seriesService.GetPreviousAsync(currentId, orderCriteria, includes);
        }

        /// <summary>
        /// Add series
        /// </summary>
        /// <param name="series"></param>
        /// <returns></returns>
        public async Task<Series> Series_AddAsync(Series series)
        {
            // The series is stored before the Created notice. An exception suppresses it.
            var result = await _seriesService.AddAsync(series);

            // Other clients receive the caller's series object.
            Clients.Others.Series_Created(series);

            return result;
        }

        /// <summary>
        /// Update series
        /// </summary>
        /// <param name="series"></param>
        /// <returns></returns>
        public async Task<Series> Series_UpdateAsync(Series series)
        {
            // The update is persisted before Series_Updated goes out.
            var result = await _seriesService.UpdateAsync(series);

            Clients.Others.Series_Updated(series);

            return result;
        }

        /// <summary>
        /// Delete series
        /// </summary>
        /// <param name="series"></param>
        /// <returns></returns>
        public async Task<bool> Series_DeleteAsync(Series series)
        {
            // The deleted flag is only returned.
            var deleted = await _seriesService.DeleteAsync(series);

            // Series_Deleted is sent whatever the flag says.
            Clients.Others.Series_Deleted(series);

            return deleted;
        }

        /// <summary>
        /// Find stock tracking type by ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<StockTrackingType?> StockTrackingType_FindByIdAsync(Guid id, string[]? includes = null)
        {
            // A stock tracking type is found by ID.
            return await _stockTrackingTypeService.FindByIdAsync(id, includes);
        }

        /// <summary>
        /// Get all stock tracking type
        /// </summary>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<StockTrackingType>> StockTrackingType_GetAllAsync(string[]? includes = null, bool includeDeleted = false)
        {
            // All stock tracking types are returned.
            return await _stockTrackingTypeService.GetAllAsync(includes, includeDeleted);
        }

        /// <summary>
        /// Get all Supplier
        /// </summary>
        /// <returns></returns>
        public async Task<List<Supplier>> Supplier_GetAllAsync(SupplierFilter? filter = null, string[]? includes = null, bool includeDeleted = false)
        {
            // The SupplierFilter, includes and includeDeleted are all optional and forwarded in
            // order.
            return await _supplierService.GetAllAsync(filter, includes, includeDeleted);
        }

        /// <summary>
        /// Get Supplier by ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<Supplier?> Supplier_FindByIdAsync(Guid id, string[]? includes = null)
        {
            // A supplier is found by ID.
            return await _supplierService.FindByIdAsync(id, includes);
        }

        /// <summary>
        /// Get Supplier by Code
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public async Task<Supplier?> Supplier_FindByCodeAsync(string code, string[]? includes = null)
        {
            // A supplier is found by code, passed on unchanged.
            return await _supplierService.FindByCodeAsync(code, includes);
        }

        /// <summary>
        /// Get Supplier updated since a date
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public async Task<List<Supplier>> Supplier_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false)
        {
            // Suppliers changed after dateTime are requested.
            return await _supplierService.GetUpdatedSinceAsync(dateTime, includes, includeDeleted);
        }

        /// <summary>
        /// Get Supplier
        /// </summary>
        /// <param name="pageNumber"></param>
        /// <param name="pageSize"></param>
        /// <param name="search"></param>
        /// <returns></returns>
        public async Task<PaginatedResult<Supplier>> Supplier_GetPaginatedAsync(
            int pageNumber, 
            int pageSize, 
            string? search = null,
            SupplierFilter? supplierFilter = null,
            string[]? includes = null)
        {
            // The filter parameter is named supplierFilter here but takes the same position as
            // filter in the other paging methods.
            return await _supplierService.GetPaginatedAsync(
                pageNumber, 
                pageSize, 
                search, 
                supplierFilter,
                includes);
        }

        /// <summary>
        /// Get first Supplier
        /// </summary>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<Supplier?> Supplier_GetFirstAsync(
            List<OrderCriterion<Supplier>>? orderCriteria = null,
            string[]? includes = null)
        {
            // The criteria pick the first supplier.
            return await _supplierService.GetFirstAsync(orderCriteria, includes);
        }

        /// <summary>
        /// Get last Supplier
        /// </summary>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<Supplier?> Supplier_GetLastAsync(
            List<OrderCriterion<Supplier>>? orderCriteria = null,
            string[]? includes = null)
        {
            // The last supplier follows the same criteria.
            return await _supplierService.GetLastAsync(orderCriteria, includes);
        }

        /// <summary>
        /// Get next Supplier
        /// </summary>
        /// <param name="currentId"></param>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<Supplier?> Supplier_GetNextAsync(
            Guid currentId,
            List<OrderCriterion<Supplier>>? orderCriteria = null,
            string[]? includes = null)
        {
            // Forward step from currentId.
            return await _supplierService.GetNextAsync(currentId, orderCriteria, includes);
        }

        /// <summary>
        /// Get previous Supplier
        /// </summary>
        /// <param name="currentId"></param>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<Supplier?> Supplier_GetPreviousAsync(
            Guid currentId,
            List<OrderCriterion<Supplier>>? orderCriteria = null,
            string[]? includes = null)
        {
            // Backward step from currentId.
            return await _supplierService.GetPreviousAsync(currentId, orderCriteria, includes);
        }

        /// <summary>
        /// Add Supplier
        /// </summary>
        /// <param name="supplier"></param>
        /// <returns></returns>
        public async Task<Supplier> Supplier_AddAsync(Supplier supplier)
        {
            // The supplier is stored before any notice.
            Supplier result = await _supplierService.AddAsync(supplier);

            // Supplier_Created carries the caller's supplier object.
            Clients.Others.Supplier_Created(supplier);

            return result;
        }

        /// <summary>
        /// Update Supplier
        /// </summary>
        /// <param name="supplier"></param>
        /// <returns></returns>
        public async Task<Supplier> Supplier_UpdateAsync(Supplier supplier)
        {
            // The update completes before Supplier_Updated is sent.
            Supplier result = await _supplierService.UpdateAsync(supplier);

            Clients.Others.Supplier_Updated(supplier);

            return result;
        }

        /// <summary>
        /// Delete Supplier
        /// </summary>
        /// <param name="supplier"></param>
        /// <returns></returns>
        public async Task<bool> Supplier_DeleteAsync(Supplier supplier)
        {
            // The deleted flag is returned only.
            bool deleted = await _supplierService.DeleteAsync(supplier);

            // The deletion notice ignores that flag.
            Clients.Others.Supplier_Deleted(supplier);

            return deleted;
        }

        /// <summary>
        /// Save many suppliers (insert or update based on existence)
        /// </summary>
        /// <param name="suppliers"></param>
        /// <returns></returns>
        public async Task<(int, int)> Supplier_SaveManyAsync(List<Supplier> suppliers)
        {
            (int, int) returned = await _supplierService.SaveManyAsync(suppliers);

            // Suppliers_Changed receives the two counts from the save and a constant 0.
            Clients.Others.Suppliers_Changed(returned.Item1, returned.Item2, 0);

            return returned;
        }

        /// <summary>
        /// Find terminal by ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<Terminal?> Terminal_FindByIdAsync(Guid id, string[]? includes = null)
        {
            // A terminal record is found by ID. This reads the database, not the connection map.
            return await _terminalService.FindByIdAsync(id, includes);
        }

        /// <summary>
        /// Find terminal by code
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public async Task<Terminal?> Terminal_FindByCodeAsync(string code, string[]? includes = null)
        {
            // A terminal is found by code.
            return await _terminalService.FindByCodeAsync(code, includes);
        }

        /// <summary>
        /// Get all terminals
        /// </summary>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<Terminal>> Terminal_GetAllAsync(string[]? includes = null, bool includeDeleted = false)
        {
            // All terminal records are returned, whether or not they are connected.
            return await _terminalService.GetAllAsync(includes, includeDeleted);
        }

        /// <summary>
        /// Get all terminals by terminal type code
        /// </summary>
        /// <param name="terminalTypeCode"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<List<Terminal>> Terminal_GetByTerminalTypeCodeAsync(string terminalTypeCode, string[]? includes = null)
        {
            // Terminals are selected by the code of their terminal type.
            return await _terminalService.GetByTerminalTypeCodeAsync(terminalTypeCode, includes);
        }

        /// <summary>
        /// Gets the terminals updated since a given date and time.
        /// </summary>
        /// <param name="dateTime"></param>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<Terminal>> Terminal_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false)
        {
            // Terminals changed after dateTime are requested.
            return await _terminalService.GetUpdatedSinceAsync(dateTime, includes, includeDeleted);
        }

        /// <summary>
        /// Get terminals
        /// </summary>
        /// <param name="pageNumber"></param>
        /// <param name="pageSize"></param>
        /// <param name="search"></param>
        /// <returns></returns>
        public async Task<PaginatedResult<Terminal>> Terminal_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includeProperties = null)
        {
            // Terminal paging uses includeProperties in the includes position.
            return await _terminalService.GetPaginatedAsync(pageNumber, pageSize, search, includeProperties);
        }

        /// <summary>
        /// Get first terminal
        /// </summary>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<Terminal?> Terminal_GetFirstAsync(
            List<OrderCriterion<Terminal>>? orderCriteria = null,
            string[]? includes = null)
        {
            // The criteria pick the first terminal.
            return await _terminalService.GetFirstAsync(orderCriteria, includes);
        }

        /// <summary>
        /// Get last terminal
        /// </summary>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<Terminal?> Terminal_GetLastAsync(
            List<OrderCriterion<Terminal>>? orderCriteria = null,
            string[]? includes = null)
        {
            // The last terminal follows the same criteria.
            return await _terminalService.GetLastAsync(orderCriteria, includes);
        }

        /// <summary>
        /// Get next terminal
        /// </summary>
        /// <param name="currentId"></param>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<Terminal?> Terminal_GetNextAsync(
            Guid currentId,
            List<OrderCriterion<Terminal>>? orderCriteria = null,
            string[]? includes = null)
        {
            // Forward step from currentId.
            return await _terminalService.GetNextAsync(currentId, orderCriteria, includes);
        }

        /// <summary>
        /// Get previous terminal
        /// </summary>
        /// <param name="currentId"></param>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<Terminal?> Terminal_GetPreviousAsync(
            Guid currentId,
            List<OrderCriterion<Terminal>>? orderCriteria = null,
            string[]? includes = null)
        {
            // Backward step from currentId.
            return await _terminalService.GetPreviousAsync(currentId, orderCriteria, includes);
        }

        /// <summary>
        /// Add terminal
        /// </summary>
        /// <param name="terminal"></param>
        /// <returns></returns>
        public async Task<Terminal> Terminal_AddAsync(Terminal terminal)
        {
            // The terminal record is stored before the Created notice.
            var result = await _terminalService.AddAsync(terminal);


            // Other clients get the caller's terminal object. This notice is separate from
            // Terminal_Connected, which only a live connection triggers.
            Clients.Others.Terminal_Created(terminal);

            return result;
        }

        /// <summary>
        /// Update terminal
        /// </summary>
        /// <param name="terminal"></param>
        /// <returns></returns>
        public async Task<Terminal> Terminal_UpdateAsync(Terminal terminal)
        {
            // The update is persisted before Terminal_Updated goes out.
            var result = await _terminalService.UpdateAsync(terminal);

            Clients.Others.Terminal_Updated(terminal);

            return result;
        }

        /// <summary>
        /// Delete terminal
        /// </summary>
        /// <param name="terminal"></param>
        /// <returns></returns>
        public async Task<bool> Terminal_DeleteAsync(Terminal terminal)
        {
            // The deleted flag is only returned. Deleting the record leaves any live entry in the
            // connection map untouched.
            var deleted = await _terminalService.DeleteAsync(terminal);

            // Terminal_Deleted is sent regardless of the flag.
            Clients.Others.Terminal_Deleted(terminal);

            return deleted;
        }

        /// <summary>
        /// Print Labels
        /// </summary>
        /// <param name="terminalId"></param>
        /// <param name="documentId"></param>
        /// <param name="printer"></param>
        /// <param name="reportId"></param>
        /// <param name="numCopies"></param>
        /// <returns></returns>
        public async Task<bool> Terminal_PrintLabelsAsync(Guid terminalId, Guid documentId, string printer, string reportId, int numCopies)
        {
            // The terminal must have connected with its TerminalId and still be in the map.
            // Otherwise a console line is written and false is returned without contacting any
            // client.
            if (!_terminalConnections.TryGetValue(terminalId, out var connectionId))
            {
                Console.WriteLine("Terminal_PrintLabelsAsync - Terminal connection not found");

                return false;
            }

            // Clients.Client addresses the single connection recorded for this terminal, so only
            // that terminal is asked to print.
            var client = Clients.Client(connectionId);

            if (client == null)
            {
                Console.WriteLine("Terminal_PrintLabelsAsync - Client is null");

                return false;
            }

            try
            {
                // This awaits an answer from the terminal itself and calls its
                // Terminal_PrintPalletLabelsAsync. The boolean the terminal returns is handed back
                // unchanged.
                var returned = await client.Terminal_PrintPalletLabelsAsync(documentId, printer, reportId, numCopies);

                return returned;
            }
            catch (Exception exc)
            {
                // Any failure of the client call, such as the terminal disconnecting before it
                // answers, is logged by its message only and becomes false. The exception does not
                // reach the caller.
                Console.WriteLine("Terminal_PrintLabelsAsync - Exception: " + exc.Message);

                return false;
            }
        }

        /// <summary>
        /// This follows the same flow as Terminal_PrintLabelsAsync: find the terminal's connection,
        /// call it and wait for its boolean answer. It invokes the terminal's
        /// Terminal_PrintDocumentAsync instead.
        /// </summary>
        public async Task<bool> Terminal_PrintDocumentAsync(Guid terminalId, Guid documentId, string printer, string reportId, int numCopies)
        {
            // A terminal absent from the connection map cannot be reached. The call ends with
            // false after a console message.
            if (!_terminalConnections.TryGetValue(terminalId, out var connectionId))
            {
                Console.WriteLine("Terminal_PrintDocumentAsync - Terminal connection not found");

                return false;
            }

            // Only the connection stored for this terminal is targeted.
            var client = Clients.Client(connectionId);

            if (client == null)
            {
                Console.WriteLine("Terminal_PrintDocumentAsync - Client is null");
                return false;
            }

            // This console line is written before every client call, so each print attempt that
            // got this far leaves a trace.
            Console.WriteLine("Terminal_PrintDocumentAsync - Calling Terminal_PrintDocumentAsync in client");

            try
            {
                // The document ID, printer, report ID and copy count go to the terminal unchanged.
                // The terminal's boolean is returned.
                var returned = await client.Terminal_PrintDocumentAsync(documentId, printer, reportId, numCopies);

                return returned;
            }
            catch (Exception exc)
            {
                // Exceptions from the client call are logged by message and reported as false
                // rather than thrown.
                Console.WriteLine("Terminal_PrintDocumentAsync - Exception: " + exc.Message);

                return false;
            }
        }

        /// <summary>
        /// Get all TerminalScreens
        /// </summary>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<TerminalScreen>> TerminalScreen_GetAllAsync(string[]? includes = null, bool includeDeleted = false)
        {
            // Terminal screens can only be listed through the hub.
            return await _terminalScreenService.GetAllAsync(includes, includeDeleted);
        }

        /// <summary>
        /// Get TerminalState by ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<TerminalState?> TerminalState_FindByIdAsync(Guid id, string[]? includes = null)
        {
            // A terminal state is found by ID.
            return await _terminalStateService.FindByIdAsync(id, includes);
        }

        /// <summary>
        /// Get TerminalStates
        /// </summary>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<TerminalState>> TerminalState_GetAllAsync(string[]? includes = null, bool includeDeleted = false)
        {
            // All terminal states are returned.
            return await _terminalStateService.GetAllAsync(includes, includeDeleted);
        }

        /// <summary>
        /// Gets the TerminalState(s) updated since a given date and time.
        /// </summary>
        /// <param name="dateTime"></param>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<TerminalState>> TerminalState_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false)
        {
            // Terminal states changed after dateTime are requested.
            return await _terminalStateService.GetUpdatedSinceAsync(dateTime, includes, includeDeleted);
        }

        /// <summary>
        /// Add TerminalState
        /// </summary>
        /// <param name="terminalState"></param>
        /// <returns></returns>
        public async Task<TerminalState> TerminalState_AddAsync(TerminalState terminalState)
        {
            // Terminal states are added with no broadcast to other clients.
            var result = await _terminalStateService.AddAsync(terminalState);

            return result;
        }

        /// <summary>
        /// Update TerminalState
        /// </summary>
        /// <param name="terminalState"></param>
        /// <returns></returns>
        public async Task<TerminalState> TerminalState_UpdateAsync(TerminalState terminalState)
        {
            // Updates to terminal states are also not broadcast.
            var result = await _terminalStateService.UpdateAsync(terminalState);

            return result;
        }

        /// <summary>
        /// Get all TerminalTemplates
        /// </summary>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<TerminalTemplate>> TerminalTemplate_GetAllAsync(string[]? includes = null, bool includeDeleted = false)
        {
            // All terminal templates are returned.
            return await _terminalTemplateService.GetAllAsync(includes, includeDeleted);
        }

        /// <summary>
        /// Gets the TerminalTemplate(s) updated since a given date and time.
        /// </summary>
        /// <param name="dateTime"></param>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<TerminalTemplate>> TerminalTemplate_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false)
        {
            // Templates changed after dateTime are requested.
            return await _terminalTemplateService.GetUpdatedSinceAsync(dateTime, includes, includeDeleted);
        }

        /// <summary>
        /// Get TerminalTemplate(s)
        /// </summary>
        /// <param name="pageNumber"></param>
        /// <param name="pageSize"></param>
        /// <param name="search"></param>
        /// <returns></returns>
        public async Task<PaginatedResult<TerminalTemplate>> TerminalTemplate_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includes = null)
        {
            // Template paging takes search and includes.
            return await _terminalTemplateService.GetPaginatedAsync(pageNumber, pageSize, search, includes);
        }

        /// <summary>
        /// Find TerminalTemplate by ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<TerminalTemplate?> TerminalTemplate_FindByIdAsync(Guid id, string[]? includes = null)
        {
            // A template is found by ID.
            return await _terminalTemplateService.FindByIdAsync(id, includes);
        }

        /// <summary>
        /// Get first TerminalTemplate
        /// </summary>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<TerminalTemplate?> TerminalTemplate_GetFirstAsync(
            List<OrderCriterion<TerminalTemplate>>? orderCriteria = null,
            string[]? includes = null)
        {
            // The criteria pick the first template.
            return await _terminalTemplateService.GetFirstAsync(orderCriteria, includes);
        }

        /// <summary>
        /// Get last TerminalTemplate
        /// </summary>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<TerminalTemplate?> TerminalTemplate_GetLastAsync(
            List<OrderCriterion<TerminalTemplate>>? orderCriteria = null,
            string[]? includes = null)
        {
            // The last template follows the same criteria.
            return await _terminalTemplateService.GetLastAsync(orderCriteria, includes);
        }

        /// <summary>
        /// Get next TerminalTemplate
        /// </summary>
        /// <param name="currentId"></param>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<TerminalTemplate?> TerminalTemplate_GetNextAsync(
            Guid currentId,
            List<OrderCriterion<TerminalTemplate>>? orderCriteria = null,
            string[]? includes = null)
        {
            // Forward step from currentId.
            return await _terminalTemplateService.GetNextAsync(currentId, orderCriteria, includes);
        }

        /// <summary>
        /// Get previous TerminalTemplate
        /// </summary>
        /// <param name="currentId"></param>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<TerminalTemplate?> TerminalTemplate_GetPreviousAsync(
            Guid currentId,
            List<OrderCriterion<TerminalTemplate>>? orderCriteria = null,
            string[]? includes = null)
        {
            // Backward step from currentId.
            return await _terminalTemplateService.GetPreviousAsync(currentId, orderCriteria, includes);
        }

        /// <summary>
        /// Add TerminalTemplate
        /// </summary>
        /// <param name="terminalTemplate"></param>
        /// <returns></returns>
        public async Task<TerminalTemplate> TerminalTemplate_AddAsync(TerminalTemplate terminalTemplate)
        {
            // The template is stored before the Created notice.
            var result = await _terminalTemplateService.AddAsync(terminalTemplate);

            // Other clients get the caller's template object.
            Clients.Others.TerminalTemplate_Created(terminalTemplate);

            return result;
        }

        /// <summary>
        /// Update TerminalTemplate
        /// </summary>
        /// <param name="terminalTemplate"></param>
        /// <returns></returns>
        public async Task<TerminalTemplate> TerminalTemplate_UpdateAsync(TerminalTemplate terminalTemplate)
        {
            // The update completes before TerminalTemplate_Updated is sent.
            var result = await _terminalTemplateService.UpdateAsync(terminalTemplate);

            Clients.Others.TerminalTemplate_Updated(terminalTemplate);

            return result;
        }

        /// <summary>
        /// Delete TerminalTemplate
        /// </summary>
        /// <param name="terminalTemplate"></param>
        /// <returns></returns>
        public async Task<bool> TerminalTemplate_DeleteAsync(TerminalTemplate terminalTemplate)
        {
            // The deleted flag is only returned.
            var deleted = await _terminalTemplateService.DeleteAsync(terminalTemplate);

            // The deletion notice is sent regardless of the flag.
            Clients.Others.TerminalTemplate_Deleted(terminalTemplate);

            return deleted;
        }

        /// <summary>
        /// Get all TerminalTemplateScreens
        /// </summary>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<TerminalTemplateScreen>> TerminalTemplateScreen_GetAllAsync(string[]? includes = null, bool includeDeleted = false)
        {
            // Template screens can only be listed.
            return await _terminalTemplateScreenService.GetAllAsync(includes, includeDeleted);
        }

        /// <summary>
        /// Get all TerminalTypes
        /// </summary>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<TerminalType>> TerminalType_GetAllAsync(string[]? includes = null, bool includeDeleted = false)
        {
            // Terminal types can only be listed.
            return await _terminalTypeService.GetAllAsync(includes, includeDeleted);
        }

        /// <summary>
        /// Get all TerminalPrinters
        /// </summary>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<TerminalPrinter>> TerminalPrinter_GetAllAsync(string[]? includes = null, bool includeDeleted = false)
        {
            // All terminal printers are returned.
            return await _terminalPrinterService.GetAllAsync(includes, includeDeleted);
        }

        /// <summary>
        /// Sync all printers
        /// </summary>
        /// <param name="printers"></param>
        /// <returns></returns>
        public async Task<List<TerminalPrinter>> TerminalPrinter_SyncAllAsync(Guid terminalId, List<string> printers)
        {
            // The terminal's ID and its current printer names go to the service together, and the
            // resulting printer list is returned. No notice is sent.
            return await _terminalPrinterService.SyncAllAsync(terminalId, printers);
        }

        /// <summary>
        /// Get all TradeLots
        /// </summary>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<TradeLot>> TradeLot_GetAllAsync(string[]? includes = null, bool includeDeleted = false)
        {
            // All trade lots are returned.
            return await _tradeLotService.GetAllAsync(includes, includeDeleted);
        }

        /// <summary>
        /// Get TradeLot by ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<TradeLot?> TradeLot_FindByIdAsync(Guid id, string[]? includes = null)
        {
            // A trade lot is found by ID.
            return await _tradeLotService.FindByIdAsync(id, includes);
        }

        /// <summary>
        /// Find trade lot by code
        /// </summary>
        /// <param name="code"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<TradeLot?> TradeLot_FindByCodeAsync(string code, string[]? includes = null)
        {
            // A trade lot is found by code.
            return await _tradeLotService.FindByCodeAsync(code, includes);
        }

        /// <summary>
        /// Saves a trade lot (insert or update)
        /// </summary>
        /// <param name="tradeLot"></param>
        /// <returns></returns>
        public async Task<TradeLot> TradeLot_SaveAsync(TradeLot tradeLot)
        {
            // This is read before saving, so a null Id on the incoming trade lot selects
            // TradeLot_Created and any other value selects TradeLot_Updated.
            var isNew = tradeLot.Id == null;

            // The saved trade lot returned by the service is what gets broadcast and returned.
            var savedLot = await _tradeLotService.SaveAsync(tradeLot);

            if (isNew)
            {
                // New trade lots are announced with the saved instance.
                Clients.Others.TradeLot_Created(savedLot);
            }
            else
            {
                // Trade lots sent with an Id are announced as updates.
                Clients.Others.TradeLot_Updated(savedLot);
            }

            return savedLot;
        }

        /// <summary>
        /// Get UOM by ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<UOM?> UOM_FindByIdAsync(Guid id, string[]? includes = null)
        {
            // A unit of measurement is found by ID.
            return await _uomService.FindByIdAsync(id, includes);
        }

        /// <summary>
        /// Get all UOM
        /// </summary>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<UOM>> UOM_GetAllAsync(string[]? includes = null, bool includeDeleted = false)
        {
            // All units are returned.
            return await _uomService.GetAllAsync(includes, includeDeleted);
        }

        /// <summary>
        /// Gets the UOM(s) updated since a given date and time.
        /// </summary>
        /// <param name="dateTime"></param>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<UOM>> UOM_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false)
        {
            // Units changed after dateTime are requested.
            return await _uomService.GetUpdatedSinceAsync(dateTime, includes, includeDeleted);
        }

        /// <summary>
        /// Get UOM
        /// </summary>
        /// <param name="pageNumber"></param>
        /// <param name="pageSize"></param>
        /// <param name="search"></param>
        /// <returns></returns>
        public async Task<PaginatedResult<UOM>> UOM_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includes = null)
        {
            // Unit paging takes search and includes.
            return await _uomService.GetPaginatedAsync(pageNumber, pageSize, search, includes);
        }

        /// <summary>
        /// Get first UOM
        /// </summary>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<UOM?> UOM_GetFirstAsync(
            List<OrderCriterion<UOM>>? orderCriteria = null,
            string[]? includes = null)
        {
            // The criteria pick the first unit.
            return await _uomService.GetFirstAsync(orderCriteria, includes);
        }

        /// <summary>
        /// Get last UOM
        /// </summary>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<UOM?> UOM_GetLastAsync(
            List<OrderCriterion<UOM>>? orderCriteria = null,
            string[]? includes = null)
        {
            // The last unit follows the same criteria.
            return await _uomService.GetLastAsync(orderCriteria, includes);
        }

        /// <summary>
        /// Get next UOM
        /// </summary>
        /// <param name="currentId"></param>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<UOM?> UOM_GetNextAsync(
            Guid currentId,
            List<OrderCriterion<UOM>>? orderCriteria = null,
            string[]? includes = null)
        {
            // Forward step from currentId.
            return await _uomService.GetNextAsync(currentId, orderCriteria, includes);
        }

        /// <summary>
        /// Get previous UOM
        /// </summary>
        /// <param name="currentId"></param>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<UOM?> UOM_GetPreviousAsync(
            Guid currentId,
            List<OrderCriterion<UOM>>? orderCriteria = null,
            string[]? includes = null)
        {
            // Backward step from currentId.
            return await _uomService.GetPreviousAsync(currentId, orderCriteria, includes);
        }

        /// <summary>
        /// Add UOM
        /// </summary>
        /// <param name="uom"></param>
        /// <returns></returns>
        public async Task<UOM> UOM_AddAsync(UOM uom)
        {
            // The unit is stored before the Created notice.
            var result = await _uomService.AddAsync(uom);

            // Unlike most add methods, this sends the service's result rather than the caller's
            // object, so other clients see the unit as stored.
            Clients.Others.UOM_Created(result);

            return result;
        }

        /// <summary>
        /// Update UOM
        /// </summary>
        /// <param name="uom"></param>
        /// <returns></returns>
        public async Task<UOM> UOM_UpdateAsync(UOM uom)
        {
            // The update is persisted first.
            var result = await _uomService.UpdateAsync(uom);

            // Other clients receive the updated unit returned by the service, not the argument.
            Clients.Others.UOM_Updated(result);

            return result;
        }

        /// <summary>
        /// Delete UOM
        /// </summary>
        /// <param name="uom"></param>
        /// <returns></returns>
        public async Task<bool> UOM_DeleteAsync(UOM uom)
        {
            // The deleted flag is only returned.
            var deleted = await _uomService.DeleteAsync(uom);

            // The deletion notice carries the caller's unit and is sent regardless of the flag.
            Clients.Others.UOM_Deleted(uom);

            return deleted;
        }

        /// <summary>
        /// Get all UOMCategory
        /// </summary>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<UOMCategory>> UOMCategory_GetAllAsync(string[]? includes = null, bool includeDeleted = false)
        {
            // All unit categories are returned.
            return await _uomCategoryService.GetAllAsync(includes, includeDeleted);
        }

        /// <summary>
        /// Gets the UOMCategory(s) updated since a given date and time.
        /// </summary>
        /// <param name="dateTime"></param>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<UOMCategory>> UOMCategory_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false)
        {
            // Unit categories changed after dateTime are requested.
            return await _uomCategoryService.GetUpdatedSinceAsync(dateTime, includes, includeDeleted);
        }

        /// <summary>
        /// Get all users
        /// </summary>
        /// <returns></returns>
        public async Task<List<User>> User_GetAllAsync(string[]? includes = null, bool includeDeleted = false)
        {
            // All users are returned.
            return await _userService.GetAllAsync(includes, includeDeleted);
        }

        /// <summary>
        /// Find a user by ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<User?> User_FindByIdAsync(Guid id, string[]? includes = null)
        {
            // A user is found by ID.
            return await _userService.FindByIdAsync(id, includes);
        }

        /// <summary>
        /// Find a user by username
        /// </summary>
        /// <param name="username"></param>
        /// <returns></returns>
        public async Task<User?> User_FindByUsernameAsync(string username, string[]? includes = null)
        {
            // A user is found by username, forwarded unchanged.
            return await _userService.FindByUsernameAsync(username, includes);
        }

        /// <summary>
        /// Find a user by pinCode
        /// </summary>
        /// <param name="pinCode"></param>
        /// <returns></returns>
        public async Task<User?> User_FindByPinCodeAsync(string pinCode, string[]? includes = null)
        {
            // A user is found by PIN code.
            return await _userService.FindByPinCodeAsync(pinCode, includes);
        }

        /// <summary>
        /// Checks if there is a user with a given pinCode
        /// </summary>
        /// <param name="pinCode"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public async Task<bool> User_PinCodeExistsAsync(string pinCode, Guid? userId = null)
        {
            // The userId is optional and defaults to null. Both values go to the service, which
            // gives the yes or no answer.
            return await _userService.PinCodeExistsAsync(pinCode, userId);
        }

        /// <summary>
        /// Get users updated since a date
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public async Task<List<User>> User_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false)
        {
            // Users changed after dateTime are requested.
            return await _userService.GetUpdatedSinceAsync(dateTime, includes, includeDeleted);
        }


        /// <summary>
        /// Get users
        /// </summary>
        /// <param name="pageNumber"></param>
        /// <param name="pageSize"></param>
        /// <param name="search"></param>
        /// <returns></returns>
        public async Task<PaginatedResult<User>> User_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includes = null)
        {
            // User paging takes search and includes.
            return await _userService.GetPaginatedAsync(pageNumber, pageSize, search, includes);
        }

        /// <summary>
        /// Get first user
        /// </summary>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<User?> User_GetFirstAsync(
            List<OrderCriterion<User>>? orderCriteria = null,
            string[]? includes = null)
        {
            // The criteria pick the first user.
            return await _userService.GetFirstAsync(orderCriteria, includes);
        }

        /// <summary>
        /// Get last user
        /// </summary>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<User?> User_GetLastAsync(
            List<OrderCriterion<User>>? orderCriteria = null,
            string[]? includes = null)
        {
            // The last user follows the same criteria.
            return await _userService.GetLastAsync(orderCriteria, includes);
        }

        /// <summary>
        /// Get next user
        /// </summary>
        /// <param name="currentId"></param>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<User?> User_GetNextAsync(
            Guid currentId,
            List<OrderCriterion<User>>? orderCriteria = null,
            string[]? includes = null)
        {
            // Forward step from currentId.
            return await _userService.GetNextAsync(currentId, orderCriteria, includes);
        }

        /// <summary>
        /// Get previous user
        /// </summary>
        /// <param name="currentId"></param>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<User?> User_GetPreviousAsync(
            Guid currentId,
            List<OrderCriterion<User>>? orderCriteria = null,
            string[]? includes = null)
        {
            // Backward step from currentId.
            return await _userService.GetPreviousAsync(currentId, orderCriteria, includes);
        }

        /// <summary>
        /// Add user
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public async Task<User> User_AddAsync(User user)
        {
            // The user is stored before the Created notice. An exception suppresses it.
            var result = await _userService.AddAsync(user);

            // Other clients get the caller's user object.
            Clients.Others.User_Created(user);

            return result;
        }

        /// <summary>
        /// Update user
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public async Task<User> User_UpdateAsync(User user)
        {
            // The update is persisted before User_Updated is sent.
            var result = await _userService.UpdateAsync(user);

            Clients.Others.User_Updated(user);

            return result;
        }

        /// <summary>
        /// Delete user
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public async Task<bool> User_DeleteAsync(User user)
        {
            // The deleted flag is only returned.
            var deleted = await _userService.DeleteAsync(user);

            // User_Deleted is sent regardless of that flag.
            Clients.Others.User_Deleted(user);

            return deleted;
        }

        /// <summary>
        /// Get all Vehicle
        /// </summary>
        /// <param name="includes"></param>
        /// <param name="includeDeleted"></param>
        /// <returns></returns>
        public async Task<List<Vehicle>> Vehicle_GetAllAsync(string[]? includes = null, bool includeDeleted = false)
        {
            // All vehicles are returned.
            return await _vehicleService.GetAllAsync(includes, includeDeleted);
        }

        /// <summary>
        /// Get Vehicle updated since a date
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public async Task<List<Vehicle>> Vehicle_GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false)
        {
            // Vehicles changed after dateTime are requested.
            return await _vehicleService.GetUpdatedSinceAsync(dateTime, includes, includeDeleted);
        }


        /// <summary>
        /// Get Vehicle
        /// </summary>
        /// <param name="pageNumber"></param>
        /// <param name="pageSize"></param>
        /// <param name="search"></param>
        /// <returns></returns>
        public async Task<PaginatedResult<Vehicle>> Vehicle_GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includeProperties = null)
        {
            // Vehicle paging uses includeProperties in the includes position.
            return await _vehicleService.GetPaginatedAsync(pageNumber, pageSize, search, includeProperties);
        }

        /// <summary>
        /// Get Vehicle by ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<Vehicle?> Vehicle_FindByIdAsync(Guid id, string[]? includes = null)
        {
            // A vehicle is found by ID.
            return await _vehicleService.FindByIdAsync(id, includes);
        }

        /// <summary>
        /// Get Vehicle by license plate
        /// </summary>
        /// <param name="licensePlate"></param>
        /// <returns></returns>
        public async Task<Vehicle?> Vehicle_FindByLicensePlateAsync(string licensePlate, string[]? includes = null)
        {
            // A vehicle is found by licence plate, with the string forwarded unchanged.
            return await _vehicleService.FindByLicensePlateAsync(licensePlate, includes);
        }

        /// <summary>
        /// Get first Vehicle
        /// </summary>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<Vehicle?> Vehicle_GetFirstAsync(
            List<OrderCriterion<Vehicle>>? orderCriteria = null,
            string[]? includes = null)
        {
            // The criteria pick the first vehicle.
            return await _vehicleService.GetFirstAsync(orderCriteria, includes);
        }

        /// <summary>
        /// Get last Vehicle
        /// </summary>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<Vehicle?> Vehicle_GetLastAsync(
            List<OrderCriterion<Vehicle>>? orderCriteria = null,
            string[]? includes = null)
        {
            // The last vehicle follows the same criteria.
            return await _vehicleService.GetLastAsync(orderCriteria, includes);
        }

        /// <summary>
        /// Get next Vehicle
        /// </summary>
        /// <param name="currentId"></param>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<Vehicle?> Vehicle_GetNextAsync(
            Guid currentId,
            List<OrderCriterion<Vehicle>>? orderCriteria = null,
            string[]? includes = null)
        {
            // Forward step from currentId.
            return await _vehicleService.GetNextAsync(currentId, orderCriteria, includes);
        }

        /// <summary>
        /// Get previous Vehicle
        /// </summary>
        /// <param name="currentId"></param>
        /// <param name="orderCriteria"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public async Task<Vehicle?> Vehicle_GetPreviousAsync(
            Guid currentId,
            List<OrderCriterion<Vehicle>>? orderCriteria = null,
            string[]? includes = null)
        {
            // Backward step from currentId.
            return await _vehicleService.GetPreviousAsync(currentId, orderCriteria, includes);
        }

        /// <summary>
        /// Add Vehicle
        /// </summary>
        /// <param name="vehicle"></param>
        /// <returns></returns>
        public async Task<Vehicle> Vehicle_AddAsync(Vehicle vehicle)
        {
            // The vehicle is stored before the Created notice.
            var result = await _vehicleService.AddAsync(vehicle);

            // Other clients get the caller's vehicle object.
            Clients.Others.Vehicle_Created(vehicle);

            return result;
        }

        /// <summary>
        /// Update Vehicle
        /// </summary>
        /// <param name="vehicle"></param>
        /// <returns></returns>
        public async Task<Vehicle> Vehicle_UpdateAsync(Vehicle vehicle)
        {
            // The update is persisted before Vehicle_Updated goes out.
            var result = await _vehicleService.UpdateAsync(vehicle);

            Clients.Others.Vehicle_Updated(vehicle);

            return result;
        }

        /// <summary>
        /// Delete Vehicle
        /// </summary>
        /// <param name="vehicle"></param>
        /// <returns></returns>
        public async Task<bool> Vehicle_DeleteAsync(Vehicle vehicle)
        {
            // The deleted flag is only returned.
            var deleted = await _vehicleService.DeleteAsync(vehicle);

            // The deletion notice ignores that flag.
            Clients.Others.Vehicle_Deleted(vehicle);

            return deleted;
        }

        /// <summary>
        /// Save many vehicles (insert or update based on existence)
        /// </summary>
        /// <param name="vehicles"></param>
        /// <returns></returns>
        public async Task<(int, int)> Vehicle_SaveManyAsync(List<Vehicle> vehicles)
        {
            // The vehicle batch save returns two counts.
            var counters = await _vehicleService.SaveManyAsync(vehicles);

            // Vehicles_Changed receives the two counts and a constant 0, as one notice per batch.
            Clients.Others.Vehicles_Changed(counters.Item1, counters.Item2, 0);

            return counters;
        }

        /// <summary>
        /// Get report files
        /// </summary>
        public async Task<List<ReportFile>> ReportFile_GetAllAsync(bool includeContent = false)
        {
            // Report files take an includeContent flag instead of includes. It defaults to false,
            // so content is requested only when asked for.
            return await _reportFileService.GetAllAsync(includeContent);
        }

        /// <summary>
        /// Get report files by typeId
        /// </summary>
        public async Task<List<ReportFile>> ReportFile_GetByTypeIdAsync(string typeId, bool includeContent = false)
        {
            // The type ID is a string, and includeContent follows it with the same false default.
            return await _reportFileService.GetByTypeIdAsync(typeId, includeContent);
        }

        /// <summary>
        /// Gets the report files updated since a given date and time.
        /// </summary>
        public async Task<List<ReportFile>> ReportFile_GetUpdatedSinceAsync(DateTime dateTime, bool includeContent = false)
        {
            // Report files changed after dateTime are requested, with the includeContent flag.
            return await _reportFileService.GetUpdatedSinceAsync(dateTime, includeContent);
        }

        /// <summary>
        /// Gets a report file by Id
        /// </summary>
        public async Task<ReportFile?> ReportFile_FindByIdAsync(string id, bool includeContent = false)
        {
            // Report file IDs are strings here, not Guids like the other entities.
            return await _reportFileService.FindByIdAsync(id, includeContent);
        }

        /// <summary>
        /// Adds a report file
        /// </summary>
        public async Task<ReportFile> ReportFile_AddAsync(ReportFile reportFile)
        {
            // The report file is stored before the Created notice.
            var result = await _reportFileService.AddAsync(reportFile);

            // Other clients get the caller's report file object.
            Clients.Others.ReportFile_Created(reportFile);

            return result;
        }

        /// <summary>
        /// Updates a report file
        /// </summary>
        public async Task<ReportFile> ReportFile_UpdateAsync(ReportFile reportFile)
        {
            // The update is persisted before ReportFile_Updated is sent.
            var result = await _reportFileService.UpdateAsync(reportFile);

            Clients.Others.ReportFile_Updated(reportFile);

            return result;
        }

        /// <summary>
        /// Duplicates a report file
        /// </summary>
        public async Task<ReportFile> ReportFile_DuplicateAsync(string id, string name)
        {
            // Only the source ID and the new name are sent. The service creates the copy and
            // returns it.
            var result = await _reportFileService.DuplicateAsync(id, name);

            // The new copy is announced as created using the service's result, since the caller
            // never held that object.
            Clients.Others.ReportFile_Created(result);

            return result;
        }

        /// <summary>
        /// Deletes a report file
        /// </summary>
        /// <param name="reportFile"></param>
        /// <returns></returns>
        public async Task<bool> ReportFile_DeleteAsync(ReportFile reportFile)
        {
            // The deleted flag is only returned.
            var deleted = await _reportFileService.DeleteAsync(reportFile);

            // ReportFile_Deleted carries the caller's report file and is sent regardless of the
            // flag.
            Clients.Others.ReportFile_Deleted(reportFile);

            return deleted;
        }
    }
}
