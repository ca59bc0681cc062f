/*
 * Declares the notifications that a client of the API hub must handle, grouped by entity under a
 * backoffice heading. Most entities have a Created, Updated and Deleted method, and each of these
 * carries the affected entity. Carrier, Customer, Driver, Employee, Product, ProductionRun,
 * Supplier and Vehicle also have a method that carries created, updated and deleted counts, so a
 * change can be reported as totals rather than as single items. Every member returns a Task, and
 * only the two terminal print calls return a bool result to the caller.
 */
using Shared.Data.Entities;

namespace Shared.Interfaces
{
    public interface IApiHubClientAutoGen
    {
        // Backoffice -------------
        public Task Carrier_Created(Carrier carrier);
        public Task Carrier_Updated(Carrier carrier);
        /// <summary>
        /// Carries three counts and no items, so a handler that keeps a carrier list has to fetch
        /// the data again to learn which carriers changed. For example, (2, 1, 0) means two
        /// carriers were created, one was updated and none were deleted.
        /// </summary>
        public Task Carriers_Changed(int createdCount, int updatedCount, int deletedCount);
        public Task Carrier_Deleted(Carrier carrier);

        /// <summary>
        /// Company has only an update notification here, with no created, deleted or counts-only
        /// counterpart.
        /// </summary>
        public Task Company_Updated(Company company);

        public Task Customer_Created(Customer customer);
        public Task Customer_Updated(Customer customer);
        public Task Customers_Changed(int createdCount, int updatedCount, int deletedCount);
        public Task Customer_Deleted(Customer customer);

        /// <summary>
        /// Documents have created and updated notifications but no deleted or counts-only one in
        /// this interface.
        /// </summary>
        public Task Document_Created(Document document);
        public Task Document_Updated(Document document);

        public Task Driver_Created(Driver driver);
        public Task Driver_Updated(Driver driver);
        public Task Driver_Deleted(Driver driver);
        public Task Drivers_Changed(int createdCount, int updatedCount, int deletedCount);

        public Task EggGrader_Created(EggGrader eggGrader);
        public Task EggGrader_Updated(EggGrader eggGrader);
        public Task EggGrader_Deleted(EggGrader eggGrader);

        public Task EggGraderProduct_Created(EggGraderProduct eggGraderProduct);
        public Task EggGraderProduct_Updated(EggGraderProduct eggGraderProduct);
        public Task EggGraderProduct_Deleted(EggGraderProduct eggGraderProduct);

        public Task EggSize_Created(EggSize eggSize);
        public Task EggSize_Updated(EggSize eggSize);
        public Task EggSize_Deleted(EggSize eggSize);

        public Task Employee_Created(Employee employee);
        public Task Employee_Updated(Employee employee);
        public Task Employees_Changed(int createdCount, int updatedCount, int deletedCount);
        public Task Employee_Deleted(Employee employee);

        public Task Location_Created(Location location);
        public Task Location_Updated(Location location);
        public Task Location_Deleted(Location location);

        public Task LocationType_Created(LocationType locationType);
        public Task LocationType_Updated(LocationType locationType);
        public Task LocationType_Deleted(LocationType locationType);

        public Task Lot_Created(Lot lot);
        public Task Lot_Updated(Lot lot);
        public Task Lot_Deleted(Lot lot);

        public Task HandlingUnitType_Created(HandlingUnitType handlingUnitType);
        public Task HandlingUnitType_Updated(HandlingUnitType handlingUnitType);
        public Task HandlingUnitType_Deleted(HandlingUnitType handlingUnitType);

        public Task PackSpec_Created(PackSpec packSpec);
        public Task PackSpec_Updated(PackSpec packSpec);
        public Task PackSpec_Deleted(PackSpec packSpec);

        public Task Product_Created(Product product);
        public Task Product_Updated(Product product);
        public Task Product_Deleted(Product product);
        public Task Products_Changed(int createdCount, int updatedCount, int deletedCount);

        public Task ProductHandlingUnitTypeMapping_Created(ProductHandlingUnitTypeMapping productHandlingUnitTypeMapping);
        public Task ProductHandlingUnitTypeMapping_Updated(ProductHandlingUnitTypeMapping productHandlingUnitTypeMapping);
        public Task ProductHandlingUnitTypeMapping_Deleted(ProductHandlingUnitTypeMapping productHandlingUnitTypeMapping);

        public Task ProductionRun_Created(ProductionRun productionRun);
        public Task ProductionRun_Updated(ProductionRun productionRun);
        public Task ProductionRun_Deleted(ProductionRun productionRun);
        public Task ProductionRun_Changed(int createdCount, int updatedCount, int deletedCount);

        public Task ReportFile_Created(ReportFile reportFile);
        public Task ReportFile_Updated(ReportFile reportFile);
        public Task ReportFile_Deleted(ReportFile reportFile);

        public Task Series_Created(Series series);
        public Task Series_Updated(Series series);
        public Task Series_Deleted(Series series);

        public Task Supplier_Created(Supplier supplier);
        public Task Supplier_Updated(Supplier supplier);
        public Task Supplier_Deleted(Supplier supplier);
        public Task Suppliers_Changed(int createdCount, int updatedCount, int deletedCount);

        public Task Terminal_Created(Terminal terminal);
        public Task Terminal_Updated(Terminal terminal);
        public Task Terminal_Deleted(Terminal terminal);
        /// <summary>
        /// Unlike the notifications, this returns a bool that the caller awaits. The document is
        /// passed by id rather than as an entity, together with the printer, the report id and the
        /// number of copies.
        /// </summary>
        public Task<bool> Terminal_PrintPalletLabelsAsync(Guid documentId, string printer, string reportId, int numCopies);
        /// <summary>
        /// Takes the same arguments as the pallet label call but prints the document itself with
        /// the given report.
        /// </summary>
        public Task<bool> Terminal_PrintDocumentAsync(Guid documentId, string printer, string reportId, int numCopies);

        public Task TerminalTemplate_Created(TerminalTemplate terminalTemplate);
        public Task TerminalTemplate_Updated(TerminalTemplate terminalTemplate);
        public Task TerminalTemplate_Deleted(TerminalTemplate terminalTemplate);

        /// <summary>
        /// Connection changes for a terminal are reported separately from its created, updated and
        /// deleted notifications, and they carry the whole terminal.
        /// </summary>
        public Task Terminal_Connected(Terminal terminal);
        public Task Terminal_Disconnected(Terminal terminal);

        public Task TradeLot_Created(TradeLot tradeLot);
        public Task TradeLot_Updated(TradeLot tradeLot);
        public Task TradeLot_Deleted(TradeLot tradeLot);

        public Task UOM_Created(UOM uom);
        public Task UOM_Updated(UOM uom);
        public Task UOM_Deleted(UOM uom);

        public Task User_Created(User user);
        public Task User_Updated(User user);
        public Task User_Deleted(User user);

        public Task Vehicle_Created(Vehicle vehicle);
        public Task Vehicle_Updated(Vehicle vehicle);
        public Task Vehicle_Deleted(Vehicle vehicle);
        public Task Vehicles_Changed(int createdCount, int updatedCount, int deletedCount);


    }
}
