/*
 * Routes incoming SignalR messages on a HubConnection to the matching methods of an
 * IApiHubClientAutoGen implementation. The register method calls connection.On once per message
 * name, and each handler passes its decoded arguments straight to the provider method spelled the
 * same way. Single-entity notices carry one entity object. The bulk "_Changed" notices carry three
 * ints: created, updated and deleted counts. The two terminal print requests carry a Guid, two
 * strings and an int. Each On call returns a subscription, and they are collected into one array
 * in declaration order. The caller then wraps that array in a CallbackProviderRegistration, whose
 * one field is the only state shared between the two parts. Nothing here removes handlers by name,
 * so the stored subscriptions are the means of detaching this provider without touching other
 * handlers on the same connection.
 */
using Microsoft.AspNetCore.SignalR.Client;
using Shared.Interfaces;
using Shared.Data.Entities;

namespace Shared.Client.Proxies;

public static partial class HubConnectionExtensions
{
    /// <summary>
    /// Binds every client-side notice of IApiHubClientAutoGen to its SignalR method name and
    /// returns one subscription per binding, so the caller can release them all together. The
    /// string names must match what the server sends exactly, including case and plural forms, or
    /// the notice is silently never delivered. The generic argument list must match the server's
    /// argument count and types in order; a mismatch fails when the message arrives, not when it is
    /// registered. Note that "ProductionRun_Changed" is singular while the other bulk notices such
    /// as "Carriers_Changed" are plural, so the name has to be kept as the server spells it.
    /// </summary>
    static IDisposable[] RegisterSharedInterfacesIApiHubClientAutoGen(HubConnection connection, IApiHubClientAutoGen provider) =>
    [
        connection.On<Carrier>("Carrier_Created", (carrier) => provider.Carrier_Created(carrier)),
        connection.On<Carrier>("Carrier_Updated", (carrier) => provider.Carrier_Updated(carrier)),
        connection.On<int, int, int>("Carriers_Changed", (createdCount, updatedCount, deletedCount) => provider.Carriers_Changed(createdCount, updatedCount, deletedCount)),
        connection.On<Carrier>("Carrier_Deleted", (carrier) => provider.Carrier_Deleted(carrier)),
        connection.On<Company>("Company_Updated", (company) => provider.Company_Updated(company)),
        connection.On<Customer>("Customer_Created", (customer) => provider.Customer_Created(customer)),
        connection.On<Customer>("Customer_Updated", (customer) => provider.Customer_Updated(customer)),
        connection.On<int, int, int>("Customers_Changed", (createdCount, updatedCount, deletedCount) => provider.Customers_Changed(createdCount, updatedCount, deletedCount)),
        connection.On<Customer>("Customer_Deleted", (customer) => provider.Customer_Deleted(customer)),
        connection.On<Document>("Document_Created", (document) => provider.Document_Created(document)),
        connection.On<Document>("Document_Updated", (document) => provider.Document_Updated(document)),
        connection.On<Driver>("Driver_Created", (driver) => provider.Driver_Created(driver)),
        connection.On<Driver>("Driver_Updated", (driver) => provider.Driver_Updated(driver)),
        connection.On<Driver>("Driver_Deleted", (driver) => provider.Driver_Deleted(driver)),
        connection.On<int, int, int>("Drivers_Changed", (createdCount, updatedCount, deletedCount) => provider.Drivers_Changed(createdCount, updatedCount, deletedCount)),
        connection.On<EggGrader>("EggGrader_Created", (eggGrader) => provider.EggGrader_Created(eggGrader)),
        connection.On<EggGrader>("EggGrader_Updated", (eggGrader) => provider.EggGrader_Updated(eggGrader)),
        connection.On<EggGrader>("EggGrader_Deleted", (eggGrader) => provider.EggGrader_Deleted(eggGrader)),
        connection.On<EggGraderProduct>("EggGraderProduct_Created", (eggGraderProduct) => provider.EggGraderProduct_Created(eggGraderProduct)),
        connection.On<EggGraderProduct>("EggGraderProduct_Updated", (eggGraderProduct) => provider.EggGraderProduct_Updated(eggGraderProduct)),
        connection.On<EggGraderProduct>("EggGraderProduct_Deleted", (eggGraderProduct) => provider.EggGraderProduct_Deleted(eggGraderProduct)),
        connection.On<EggSize>("EggSize_Created", (eggSize) => provider.EggSize_Created(eggSize)),
        connection.On<EggSize>("EggSize_Updated", (eggSize) => provider.EggSize_Updated(eggSize)),
        connection.On<EggSize>("EggSize_Deleted", (eggSize) => provider.EggSize_Deleted(eggSize)),
        connection.On<Employee>("Employee_Created", (employee) => provider.Employee_Created(employee)),
        connection.On<Employee>("Employee_Updated", (employee) => provider.Employee_Updated(employee)),
        connection.On<int, int, int>("Employees_Changed", (createdCount, updatedCount, deletedCount) => provider.Employees_Changed(createdCount, updatedCount, deletedCount)),
        connection.On<Employee>("Employee_Deleted", (employee) => provider.Employee_Deleted(employee)),
        connection.On<Location>("Location_Created", (location) => provider.Location_Created(location)),
        connection.On<Location>("Location_Updated", (location) => provider.Location_Updated(location)),
        connection.On<Location>("Location_Deleted", (location) => provider.Location_Deleted(location)),
        connection.On<LocationType>("LocationType_Created", (locationType) => provider.LocationType_Created(locationType)),
        connection.On<LocationType>("LocationType_Updated", (locationType) => provider.LocationType_Updated(locationType)),
        connection.On<LocationType>("LocationType_Deleted", (locationType) => provider.LocationType_Deleted(locationType)),
        connection.On<Lot>("Lot_Created", (lot) => provider.Lot_Created(lot)),
        connection.On<Lot>("Lot_Updated", (lot) => provider.Lot_Updated(lot)),
        connection.On<Lot>("Lot_Deleted", (lot) => provider.Lot_Deleted(lot)),
        connection.On<HandlingUnitType>("HandlingUnitType_Created", (handlingUnitType) => provider.HandlingUnitType_Created(handlingUnitType)),
        connection.On<HandlingUnitType>("HandlingUnitType_Updated", (handlingUnitType) => provider.HandlingUnitType_Updated(handlingUnitType)),
        connection.On<HandlingUnitType>("HandlingUnitType_Deleted", (handlingUnitType) => provider.HandlingUnitType_Deleted(handlingUnitType)),
        connection.On<PackSpec>("PackSpec_Created", (packSpec) => provider.PackSpec_Created(packSpec)),
        connection.On<PackSpec>("PackSpec_Updated", (packSpec) => provider.PackSpec_Updated(packSpec)),
        connection.On<PackSpec>("PackSpec_Deleted", (packSpec) => provider.PackSpec_Deleted(packSpec)),
        connection.On<Product>("Product_Created", (product) => provider.Product_Created(product)),
        connection.On<Product>("Product_Updated", (product) => provider.Product_Updated(product)),
        connection.On<Product>("Product_Deleted", (product) => provider.Product_Deleted(product)),
        connection.On<int, int, int>("Products_Changed", (createdCount, updatedCount, deletedCount) => provider.Products_Changed(createdCount, updatedCount, deletedCount)),
        connection.On<ProductHandlingUnitTypeMapping>("ProductHandlingUnitTypeMapping_Created", (productHandlingUnitTypeMapping) => provider.ProductHandlingUnitTypeMapping_Created(productHandlingUnitTypeMapping)),
        connection.On<ProductHandlingUnitTypeMapping>("ProductHandlingUnitTypeMapping_Updated", (productHandlingUnitTypeMapping) => provider.ProductHandlingUnitTypeMapping_Updated(productHandlingUnitTypeMapping)),
        connection.On<ProductHandlingUnitTypeMapping>("ProductHandlingUnitTypeMapping_Deleted", (productHandlingUnitTypeMapping) => provider.ProductHandlingUnitTypeMapping_Deleted(productHandlingUnitTypeMapping)),
        connection.On<ProductionRun>("ProductionRun_Created", (productionRun) => provider.ProductionRun_Created(productionRun)),
        connection.On<ProductionRun>("ProductionRun_Updated", (productionRun) => provider.ProductionRun_Updated(productionRun)),
        connection.On<ProductionRun>("ProductionRun_Deleted", (productionRun) => provider.ProductionRun_Deleted(productionRun)),
        connection.On<int, int, int>("ProductionRun_Changed", (createdCount, updatedCount, deletedCount) => provider.ProductionRun_Changed(createdCount, updatedCount, deletedCount)),
        connection.On<ReportFile>("ReportFile_Created", (reportFile) => provider.ReportFile_Created(reportFile)),
        connection.On<ReportFile>("ReportFile_Updated", (reportFile) => provider.ReportFile_Updated(reportFile)),
        connection.On<ReportFile>("ReportFile_Deleted", (reportFile) => provider.ReportFile_Deleted(reportFile)),
        connection.On<Series>("Series_Created", (series) => provider.Series_Created(series)),
        connection.On<Series>("Series_Updated", (series) => provider.Series_Updated(series)),
        connection.On<Series>("Series_Deleted", (series) => provider.Series_Deleted(series)),
        connection.On<Supplier>("Supplier_Created", (supplier) => provider.Supplier_Created(supplier)),
        connection.On<Supplier>("Supplier_Updated", (supplier) => provider.Supplier_Updated(supplier)),
        connection.On<Supplier>("Supplier_Deleted", (supplier) => provider.Supplier_Deleted(supplier)),
        connection.On<int, int, int>("Suppliers_Changed", (createdCount, updatedCount, deletedCount) => provider.Suppliers_Changed(createdCount, updatedCount, deletedCount)),
        connection.On<Terminal>("Terminal_Created", (terminal) => provider.Terminal_Created(terminal)),
        connection.On<Terminal>("Terminal_Updated", (terminal) => provider.Terminal_Updated(terminal)),
        connection.On<Terminal>("Terminal_Deleted", (terminal) => provider.Terminal_Deleted(terminal)),
        connection.On<TerminalTemplate>("TerminalTemplate_Created", (terminalTemplate) => provider.TerminalTemplate_Created(terminalTemplate)),
        connection.On<TerminalTemplate>("TerminalTemplate_Updated", (terminalTemplate) => provider.TerminalTemplate_Updated(terminalTemplate)),
        connection.On<TerminalTemplate>("TerminalTemplate_Deleted", (terminalTemplate) => provider.TerminalTemplate_Deleted(terminalTemplate)),
        connection.On<Guid, string, string, int>("Terminal_PrintPalletLabelsAsync", (documentId, printer, reportId, numCopies) => provider.Terminal_PrintPalletLabelsAsync(documentId, printer, reportId, numCopies)),
        connection.On<Guid, string, string, int>("Terminal_PrintDocumentAsync", (documentId, printer, reportId, numCopies) => provider.Terminal_PrintDocumentAsync(documentId, printer, reportId, numCopies)),
        connection.On<Terminal>("Terminal_Connected", (terminal) => provider.Terminal_Connected(terminal)),
        connection.On<Terminal>("Terminal_Disconnected", (terminal) => provider.Terminal_Disconnected(terminal)),
        connection.On<TradeLot>("TradeLot_Created", (tradeLot) => provider.TradeLot_Created(tradeLot)),
        connection.On<TradeLot>("TradeLot_Updated", (tradeLot) => provider.TradeLot_Updated(tradeLot)),
        connection.On<TradeLot>("TradeLot_Deleted", (tradeLot) => provider.TradeLot_Deleted(tradeLot)),
        connection.On<UOM>("UOM_Created", (uom) => provider.UOM_Created(uom)),
        connection.On<UOM>("UOM_Updated", (uom) => provider.UOM_Updated(uom)),
        connection.On<UOM>("UOM_Deleted", (uom) => provider.UOM_Deleted(uom)),
        connection.On<User>("User_Created", (user) => provider.User_Created(user)),
        connection.On<User>("User_Updated", (user) => provider.User_Updated(user)),
        connection.On<User>("User_Deleted", (user) => provider.User_Deleted(user)),
        connection.On<Vehicle>("Vehicle_Created", (vehicle) => provider.Vehicle_Created(vehicle)),
        connection.On<Vehicle>("Vehicle_Updated", (vehicle) => provider.Vehicle_Updated(vehicle)),
        connection.On<Vehicle>("Vehicle_Deleted", (vehicle) => provider.Vehicle_Deleted(vehicle)),
        connection.On<int, int, int>("Vehicles_Changed", (createdCount, updatedCount, deletedCount) => provider.Vehicles_Changed(createdCount, updatedCount, deletedCount)),
    ];

    sealed partial class CallbackProviderRegistration : IDisposable
    {
        /// <summary>
        /// Holds the subscriptions returned by RegisterSharedInterfacesIApiHubClientAutoGen;
        /// disposing them detaches the provider's handlers from the connection.
        /// </summary>
        IDisposable[] registrations;

        /// <summary>
        /// The array is stored as passed, not copied, so the caller must not reuse or change it
        /// after handing it over.
        /// </summary>
        public CallbackProviderRegistration(params IDisposable[] registrations)
        {
            // Because the parameter is params, the array returned by
            // RegisterSharedInterfacesIApiHubClientAutoGen can be passed as one argument and is
            // stored as that same array. Separate disposables can also be passed, and the compiler
            // builds a new array from them. A call with no arguments stores an empty array of
            // length 0 rather than null. An explicit null argument is stored as null, because the
            // constructor does not check it. Each element keeps its handler reachable until it is
            // disposed.
            this.registrations = registrations;
        }
    }

}
