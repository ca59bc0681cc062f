/*
 * Turns incoming hub callbacks about entity changes into typed events and passes each one to a
 * single injected event store. Each entity callback does the same thing: it wraps its argument in
 * a generic created, updated or deleted event closed over the entity type, or builds a changed
 * event holding three counts, and awaits the store's Raise call. The store is the only state. It
 * is set once in the constructor and read by every raising method. Entity_Updated is the one entry
 * point typed only by the base class, and it works out the concrete entity type at run time before
 * raising. The two print requests raise nothing and complete at once with false.
 */
using Shared.Data.Entities;
using Shared.Events;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.Client.Hubs
{

    /// <summary>
    /// Implements both client interfaces with one set of methods. Nearly every method is virtual,
    /// so a derived client can override a single callback to add its own handling and can call the
    /// base method to keep raising the event.
    /// </summary>
    public class BaseApiHubClient : IApiHubClient, IApiHubClientAutoGen
    {
        /// <summary>
        /// Receives every event this class raises. It is protected so derived clients can raise
        /// further events through the same store, and readonly so it is assigned only in the
        /// constructor.
        /// </summary>
        protected readonly IEntityEventStore _entityEventStore;

        /// <summary>
        /// The store is not checked for null here. A null store would only show up when the first
        /// callback calls Raise on it, which throws a NullReferenceException at that point rather
        /// than at construction.
        /// </summary>
        public BaseApiHubClient(IEntityEventStore entityEventStore)
        {
            _entityEventStore = entityEventStore;
        }

        /// <summary>
        /// Accepts any entity typed only as BaseEntity and raises an update event whose type
        /// argument matches the object's actual runtime type, not the declared parameter type.
        /// </summary>
        public virtual async Task Entity_Updated(BaseEntity entity)
        {
            // Casting to dynamic moves generic type inference to run time, where T is taken from
            // the object's real type. For example, a Carrier passed in as BaseEntity produces
            // EntityUpdatedEvent<Carrier>. Without the cast, T would be inferred at compile time
            // as BaseEntity and the event would be EntityUpdatedEvent<BaseEntity>. The runtime
            // binding is resolved from inside this class, so the call may reach the private
            // generic method.
            await RaiseEntityUpdated((dynamic)entity);
        }
        /// <summary>
        /// Generic helper reached only through the dynamic call above. For a non-null argument the
        /// constraint holds, because the value came in typed as BaseEntity and its runtime type
        /// therefore derives from it.
        /// </summary>
        private async Task RaiseEntityUpdated<T>(T entity)
            where T : BaseEntity
        {
            // Because Raise is awaited, the returned task finishes only after the store's task
            // does. An exception from Raise reaches whoever awaits Entity_Updated.
            await _entityEventStore.Raise(new EntityUpdatedEvent<T>(entity));
        }

        /// <summary>
        /// The carrier callbacks show the pattern repeated for every entity type below. Created,
        /// deleted and updated each wrap the entity in the matching generic event closed over the
        /// parameter's declared type. Here the type argument is fixed at compile time, unlike in
        /// Entity_Updated, so a subclass instance passed to this method would still produce an
        /// event typed by the parameter.
        /// </summary>
        public virtual async Task Carrier_Created(Carrier carrier)
        {
            await _entityEventStore.Raise(new EntityCreatedEvent<Carrier>(carrier));
        }
        public virtual async Task Carrier_Deleted(Carrier carrier)
        {
            await _entityEventStore.Raise(new EntityDeletedEvent<Carrier>(carrier));
        }
        public virtual async Task Carrier_Updated(Carrier carrier)
        {
            await _entityEventStore.Raise(new EntityUpdatedEvent<Carrier>(carrier));
        }
        /// <summary>
        /// Bulk notification that carries only the three counts and no entities, so a subscriber
        /// gets no record data from this event. The counts are not validated, and zero or negative
        /// values go into the event exactly as given. Their order matters: all three are plain
        /// ints, and the compiler cannot catch a swap.
        /// </summary>
        public virtual async Task Carriers_Changed(int createdCount, int updatedCount, int deletedCount)
        {
            await _entityEventStore.Raise(new EntitiesChangedEvent<Carrier>(createdCount, updatedCount, deletedCount));
        }
        /// <summary>
        /// Company has only an update callback here. This class raises no created, deleted or bulk
        /// event for it.
        /// </summary>
        public virtual async Task Company_Updated(Company company)
        {
            await _entityEventStore.Raise(new EntityUpdatedEvent<Company>(company));
        }
        public virtual async Task Customer_Created(Customer customer)
        {
            await _entityEventStore.Raise(new EntityCreatedEvent<Customer>(customer));
        }
        public virtual async Task Customer_Deleted(Customer customer)
        {
            await _entityEventStore.Raise(new EntityDeletedEvent<Customer>(customer));
        }
        public virtual async Task Customer_Updated(Customer customer)
        {
            await _entityEventStore.Raise(new EntityUpdatedEvent<Customer>(customer));
        }
        public virtual async Task Customers_Changed(int createdCount, int updatedCount, int deletedCount)
        {
            await _entityEventStore.Raise(new EntitiesChangedEvent<Customer>(createdCount, updatedCount, deletedCount));
        }
        /// <summary>
        /// Documents get created and updated callbacks, but this class has no deleted or
        /// bulk-change callback for them.
        /// </summary>
        public virtual async Task Document_Created(Document document)
        {
            await _entityEventStore.Raise(new EntityCreatedEvent<Document>(document));
        }
        public virtual async Task Document_Updated(Document document)
        {
            await _entityEventStore.Raise(new EntityUpdatedEvent<Document>(document));
        }
        public virtual async Task Driver_Created(Driver driver)
        {
            await _entityEventStore.Raise(new EntityCreatedEvent<Driver>(driver));
        }
        public virtual async Task Driver_Deleted(Driver driver)
        {
            await _entityEventStore.Raise(new EntityDeletedEvent<Driver>(driver));
        }
        public virtual async Task Driver_Updated(Driver driver)
        {
            await _entityEventStore.Raise(new EntityUpdatedEvent<Driver>(driver));
        }
        public virtual async Task Drivers_Changed(int createdCount, int updatedCount, int deletedCount)
        {
            await _entityEventStore.Raise(new EntitiesChangedEvent<Driver>(createdCount, updatedCount, deletedCount));
        }
        public virtual async Task EggGrader_Created(EggGrader eggGrader)
        {
            await _entityEventStore.Raise(new EntityCreatedEvent<EggGrader>(eggGrader));
        }
        public virtual async Task EggGrader_Deleted(EggGrader eggGrader)
        {
            await _entityEventStore.Raise(new EntityDeletedEvent<EggGrader>(eggGrader));
        }
        public virtual async Task EggGrader_Updated(EggGrader eggGrader)
        {
            await _entityEventStore.Raise(new EntityUpdatedEvent<EggGrader>(eggGrader));
        }
        /// <summary>
        /// Within some groups the methods are listed in a different order, for example Updated
        /// before Deleted. Each method stands alone and shares no state beyond the store, so their
        /// order in the class has no effect.
        /// </summary>
        public virtual async Task EggGraderProduct_Created(EggGraderProduct eggGraderProduct)
        {
            await _entityEventStore.Raise(new EntityCreatedEvent<EggGraderProduct>(eggGraderProduct));
        }
        public virtual async Task EggGraderProduct_Updated(EggGraderProduct eggGraderProduct)
        {
            await _entityEventStore.Raise(new EntityUpdatedEvent<EggGraderProduct>(eggGraderProduct));
        }
        public virtual async Task EggGraderProduct_Deleted(EggGraderProduct eggGraderProduct)
        {
            await _entityEventStore.Raise(new EntityDeletedEvent<EggGraderProduct>(eggGraderProduct));
        }
        public virtual async Task EggSize_Created(EggSize eggSize)
        {
            await _entityEventStore.Raise(new EntityCreatedEvent<EggSize>(eggSize));
        }
        public virtual async Task EggSize_Updated(EggSize eggSize)
        {
            await _entityEventStore.Raise(new EntityUpdatedEvent<EggSize>(eggSize));
        }
        public virtual async Task EggSize_Deleted(EggSize eggSize)
        {
            await _entityEventStore.Raise(new EntityDeletedEvent<EggSize>(eggSize));
        }
        public virtual async Task Employee_Created(Employee employee)
        {
            await _entityEventStore.Raise(new EntityCreatedEvent<Employee>(employee));
        }
        public virtual async Task Employee_Deleted(Employee employee)
        {
            await _entityEventStore.Raise(new EntityDeletedEvent<Employee>(employee));
        }
        public virtual async Task Employee_Updated(Employee employee)
        {
            await _entityEventStore.Raise(new EntityUpdatedEvent<Employee>(employee));
        }
        public virtual async Task Employees_Changed(int createdCount, int updatedCount, int deletedCount)
        {
            await _entityEventStore.Raise(new EntitiesChangedEvent<Employee>(createdCount, updatedCount, deletedCount));
        }
        public virtual async Task Location_Created(Location location)
        {
            await _entityEventStore.Raise(new EntityCreatedEvent<Location>(location));
        }
        public virtual async Task Location_Deleted(Location location)
        {
            await _entityEventStore.Raise(new EntityDeletedEvent<Location>(location));
        }
        public virtual async Task Location_Updated(Location location)
        {
            await _entityEventStore.Raise(new EntityUpdatedEvent<Location>(location));
        }
        public virtual async Task Lot_Created(Lot lot)
        {
            await _entityEventStore.Raise(new EntityCreatedEvent<Lot>(lot));
        }
        public virtual async Task Lot_Deleted(Lot lot)
        {
            await _entityEventStore.Raise(new EntityDeletedEvent<Lot>(lot));
        }
        public virtual async Task Lot_Updated(Lot lot)
        {
            await _entityEventStore.Raise(new EntityUpdatedEvent<Lot>(lot));
        }
        public virtual async Task HandlingUnitType_Created(HandlingUnitType handlingUnitType)
        {
            await _entityEventStore.Raise(new EntityCreatedEvent<HandlingUnitType>(handlingUnitType));
        }
        public virtual async Task HandlingUnitType_Updated(HandlingUnitType handlingUnitType)
        {
            await _entityEventStore.Raise(new EntityUpdatedEvent<HandlingUnitType>(handlingUnitType));
        }
        public virtual async Task HandlingUnitType_Deleted(HandlingUnitType handlingUnitType)
        {
            await _entityEventStore.Raise(new EntityDeletedEvent<HandlingUnitType>(handlingUnitType));
        }
        public virtual async Task LocationType_Created(LocationType locationType)
        {
            await _entityEventStore.Raise(new EntityCreatedEvent<LocationType>(locationType));
        }
        public virtual async Task LocationType_Deleted(LocationType locationType)
        {
            await _entityEventStore.Raise(new EntityDeletedEvent<LocationType>(locationType));
        }
        public virtual async Task LocationType_Updated(LocationType locationType)
        {
            await _entityEventStore.Raise(new EntityUpdatedEvent<LocationType>(locationType));
        }
        public virtual async Task PackSpec_Created(PackSpec packSpec)
        {
            await _entityEventStore.Raise(new EntityCreatedEvent<PackSpec>(packSpec));
        }
        public virtual async Task PackSpec_Deleted(PackSpec packSpec)
        {
            await _entityEventStore.Raise(new EntityDeletedEvent<PackSpec>(packSpec));
        }
        public virtual async Task PackSpec_Updated(PackSpec packSpec)
        {
            await _entityEventStore.Raise(new EntityUpdatedEvent<PackSpec>(packSpec));
        }
        public virtual async Task Product_Created(Product product)
        {
            await _entityEventStore.Raise(new EntityCreatedEvent<Product>(product));
        }
        public virtual async Task Product_Deleted(Product product)
        {
            await _entityEventStore.Raise(new EntityDeletedEvent<Product>(product));
        }
        public virtual async Task Product_Updated(Product product)
        {
            await _entityEventStore.Raise(new EntityUpdatedEvent<Product>(product));
        }
        public virtual async Task Products_Changed(int createdCount, int updatedCount, int deletedCount)
        {
            await _entityEventStore.Raise(new EntitiesChangedEvent<Product>(createdCount, updatedCount, deletedCount));
        }
        public virtual async Task ProductHandlingUnitTypeMapping_Created(ProductHandlingUnitTypeMapping productHandlingUnitTypeMapping)
        {
            await _entityEventStore.Raise(new EntityCreatedEvent<ProductHandlingUnitTypeMapping>(productHandlingUnitTypeMapping));
        }
        public virtual async Task ProductHandlingUnitTypeMapping_Updated(ProductHandlingUnitTypeMapping productHandlingUnitTypeMapping)
        {
            await _entityEventStore.Raise(new EntityUpdatedEvent<ProductHandlingUnitTypeMapping>(productHandlingUnitTypeMapping));
        }
        public virtual async Task ProductHandlingUnitTypeMapping_Deleted(ProductHandlingUnitTypeMapping productHandlingUnitTypeMapping)
        {
            await _entityEventStore.Raise(new EntityDeletedEvent<ProductHandlingUnitTypeMapping>(productHandlingUnitTypeMapping));
        }
        public virtual async Task ProductionRun_Created(ProductionRun productionRun)
        {
            await _entityEventStore.Raise(new EntityCreatedEvent<ProductionRun>(productionRun));
        }
        public virtual async Task ProductionRun_Updated(ProductionRun productionRun)
        {
            await _entityEventStore.Raise(new EntityUpdatedEvent<ProductionRun>(productionRun));
        }
        public virtual async Task ProductionRun_Deleted(ProductionRun productionRun)
        {
            await _entityEventStore.Raise(new EntityDeletedEvent<ProductionRun>(productionRun));
        }
        /// <summary>
        /// Raises the same count-only event as the plural-named bulk callbacks, closed over
        /// ProductionRun, with the counts in created, updated, deleted order.
        /// </summary>
        public virtual async Task ProductionRun_Changed(int createdCount, int updatedCount, int deletedCount)
        {
            await _entityEventStore.Raise(new EntitiesChangedEvent<ProductionRun>(createdCount, updatedCount, deletedCount));
        }
        public virtual async Task ReportFile_Created(ReportFile reportFile)
        {
            await _entityEventStore.Raise(new EntityCreatedEvent<ReportFile>(reportFile));
        }
        public virtual async Task ReportFile_Updated(ReportFile reportFile)
        {
            await _entityEventStore.Raise(new EntityUpdatedEvent<ReportFile>(reportFile));
        }
        public virtual async Task ReportFile_Deleted(ReportFile reportFile)
        {
            await _entityEventStore.Raise(new EntityDeletedEvent<ReportFile>(reportFile));
        }
        public virtual async Task Series_Created(Series series)
        {
            await _entityEventStore.Raise(new EntityCreatedEvent<Series>(series));
        }
        public virtual async Task Series_Deleted(Series series)
        {
            await _entityEventStore.Raise(new EntityDeletedEvent<Series>(series));
        }
        public virtual async Task Series_Updated(Series series)
        {
            await _entityEventStore.Raise(new EntityUpdatedEvent<Series>(series));
        }
        public virtual async Task Supplier_Created(Supplier supplier)
        {
            await _entityEventStore.Raise(new EntityCreatedEvent<Supplier>(supplier));
        }
        public virtual async Task Supplier_Deleted(Supplier supplier)
        {
            await _entityEventStore.Raise(new EntityDeletedEvent<Supplier>(supplier));
        }
        public virtual async Task Supplier_Updated(Supplier supplier)
        {
            await _entityEventStore.Raise(new EntityUpdatedEvent<Supplier>(supplier));
        }
        public virtual async Task Suppliers_Changed(int createdCount, int updatedCount, int deletedCount)
        {
            await _entityEventStore.Raise(new EntitiesChangedEvent<Supplier>(createdCount, updatedCount, deletedCount));
        }
        /// <summary>
        /// Besides these three generic callbacks, terminals also have connect and disconnect
        /// callbacks further down, which raise their own event types.
        /// </summary>
        public virtual async Task Terminal_Created(Terminal terminal)
        {
            await _entityEventStore.Raise(new EntityCreatedEvent<Terminal>(terminal));
        }
        public virtual async Task Terminal_Deleted(Terminal terminal)
        {
            await _entityEventStore.Raise(new EntityDeletedEvent<Terminal>(terminal));
        }
        public virtual async Task Terminal_Updated(Terminal terminal)
        {
            await _entityEventStore.Raise(new EntityUpdatedEvent<Terminal>(terminal));
        }
        public virtual async Task TerminalTemplate_Created(TerminalTemplate terminalTemplate)
        {
            await _entityEventStore.Raise(new EntityCreatedEvent<TerminalTemplate>(terminalTemplate));
        }
        public virtual async Task TerminalTemplate_Deleted(TerminalTemplate terminalTemplate)
        {
            await _entityEventStore.Raise(new EntityDeletedEvent<TerminalTemplate>(terminalTemplate));
        }
        public virtual async Task TerminalTemplate_Updated(TerminalTemplate terminalTemplate)
        {
            await _entityEventStore.Raise(new EntityUpdatedEvent<TerminalTemplate>(terminalTemplate));
        }

        /// <summary>
        /// Connection changes use a dedicated non-generic event type instead of the created,
        /// updated and deleted family, so they are not raised as entity updates. Unlike most
        /// members, this method is not virtual, so a derived client cannot override it.
        /// </summary>
        public async Task Terminal_Connected(Terminal terminal)
        {
            await _entityEventStore.Raise(new TerminalConnectedEvent(terminal));
        }
        /// <summary>
        /// Mirrors Terminal_Connected but raises the disconnect event. It is also not virtual.
        /// </summary>
        public async Task Terminal_Disconnected(Terminal terminal)
        {
            await _entityEventStore.Raise(new TerminalDisconnectedEvent(terminal));
        }
        public virtual async Task TradeLot_Created(TradeLot tradeLot)
        {
            await _entityEventStore.Raise(new EntityCreatedEvent<TradeLot>(tradeLot));
        }
        public virtual async Task TradeLot_Deleted(TradeLot tradeLot)
        {
            await _entityEventStore.Raise(new EntityDeletedEvent<TradeLot>(tradeLot));
        }
        public virtual async Task TradeLot_Updated(TradeLot tradeLot)
        {
            await _entityEventStore.Raise(new EntityUpdatedEvent<TradeLot>(tradeLot));
        }
        public virtual async Task UOM_Created(UOM uom)
        {
            await _entityEventStore.Raise(new EntityCreatedEvent<UOM>(uom));
        }
        public virtual async Task UOM_Deleted(UOM uom)
        {
            await _entityEventStore.Raise(new EntityDeletedEvent<UOM>(uom));
        }
        public virtual async Task UOM_Updated(UOM uom)
        {
            await _entityEventStore.Raise(new EntityUpdatedEvent<UOM>(uom));
        }
        public virtual async Task User_Created(User user)
        {
            await _entityEventStore.Raise(new EntityCreatedEvent<User>(user));
        }
        public virtual async Task User_Deleted(User user)
        {
            await _entityEventStore.Raise(new EntityDeletedEvent<User>(user));
        }
        public virtual async Task User_Updated(User user)
        {
            await _entityEventStore.Raise(new EntityUpdatedEvent<User>(user));
        }
        public virtual async Task Vehicle_Created(Vehicle vehicle)
        {
            await _entityEventStore.Raise(new EntityCreatedEvent<Vehicle>(vehicle));
        }
        public virtual async Task Vehicle_Deleted(Vehicle vehicle)
        {
            await _entityEventStore.Raise(new EntityDeletedEvent<Vehicle>(vehicle));
        }
        public virtual async Task Vehicle_Updated(Vehicle vehicle)
        {
            await _entityEventStore.Raise(new EntityUpdatedEvent<Vehicle>(vehicle));
        }
        /// <summary>
        /// Print requests the server relays to a print-server terminal. This client prints nothing
        /// and answers false; the print-server client overrides both.
        /// </summary>
        public virtual Task<bool> Terminal_PrintPalletLabelsAsync(Guid documentId, string printer, string reportId, int numCopies) => Task.FromResult(false);
        /// <summary>
        /// Same default as the pallet-label request. All four parameters are ignored and an already
        /// completed task holding false is returned, so an awaiting caller continues immediately
        /// without anything being raised to the store.
        /// </summary>
        public virtual Task<bool> Terminal_PrintDocumentAsync(Guid documentId, string printer, string reportId, int numCopies) => Task.FromResult(false);
        /// <summary>
        /// Last bulk callback. Like the others, it passes createdCount, updatedCount and
        /// deletedCount to EntitiesChangedEvent in that order, and awaits Raise, so any failure in
        /// the store surfaces to the caller.
        /// </summary>
        public virtual async Task Vehicles_Changed(int createdCount, int updatedCount, int deletedCount)
        {
            await _entityEventStore.Raise(new EntitiesChangedEvent<Vehicle>(createdCount, updatedCount, deletedCount));
        }
    }
}
