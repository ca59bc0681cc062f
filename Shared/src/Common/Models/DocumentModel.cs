/*
 * DocumentModel wraps a Document entity for data binding. Its scalar properties read from and
 * write through to the entity via SetProperty. Its navigation setters also copy ids, codes and
 * names into private-set denormalized properties. The constructor mirrors the entity's child lists
 * into observable model collections and keeps a read-only ComponentLines view of the
 * component-type document lines. Code that consumes the model can listen to
 * DocumentLinePropertyChanged for edits inside individual lines, as well as to the usual
 * per-property notifications.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Shared.Data.Entities;
using Shared.Data.Enums;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive.Linq;
using System.Text.Json.Serialization;

namespace Shared.Common.Models;

public partial class DocumentModel : BaseEntityModel<Document, DocumentModel>, IFactory<Document, DocumentModel>
{
    /// <summary>
    /// Parameterless construction builds an empty Document and runs the full constructor. The child
    /// collections, ComponentLines and the CollectionChanged subscription are therefore set up the
    /// same way as for a loaded entity.
    /// </summary>
    public DocumentModel() : this(new Document())
    { }

    /// <summary>
    /// Model-side mirror of the entity's DocumentLines, filled by SyncCollection in the
    /// constructor. ComponentLines and HandlingUnits are both derived from this collection.
    /// </summary>
    public ObservableCollection<DocumentLineModel> DocumentLines { get; } = [];

    public ObservableCollection<PackagingMaterialAllocationModel> PackagingMaterialAllocations { get; } = [];

    public ObservableCollection<DocumentProductionBatchModel> DocumentProductionBatches { get; } = [];

    /// <summary>
    /// Backing model for Customer, created in the constructor only when the entity already carries
    /// a Customer. Otherwise it stays null until the Customer setter runs.
    /// </summary>
    private CustomerModel _customer;

    private CustomerAddressModel _deliveryCustomerAddress;

    /// <summary>
    /// Mutable store behind ComponentLines. It is only added to or removed from inside the
    /// constructor and its CollectionChanged handler, so outside code sees it solely through the
    /// read-only wrapper.
    /// </summary>
    private ObservableCollection<DocumentLineModel> _componentLines = [];

    /// <summary>
    /// Re-raises property changes from individual document lines. The sender is the changed line,
    /// not this document, so a handler can tell which line was edited.
    /// </summary>
    public event System.ComponentModel.PropertyChangedEventHandler DocumentLinePropertyChanged;

    /// <summary>
    /// Order matters here: the entity lists are made non-null first, then synced into models, then
    /// scanned for components, and only then is the change handler attached. Lines present at
    /// construction are picked up by the scan, while later additions go through the handler, so no
    /// line is counted twice.
    /// </summary>
    public DocumentModel(Document document) : base(document)
    {
        if (document.Customer != null)
            _customer = new CustomerModel(document.Customer);

        if (document.DeliveryCustomerAddress != null)
            _deliveryCustomerAddress = new CustomerAddressModel(document.DeliveryCustomerAddress);

        // A null entity list is replaced with an empty one in place on the entity. SyncCollection
        // and later additions therefore always work on a real list that the entity also holds.
        document.DocumentLines ??= [];
        // The extra lambda is passed for document lines only; it forwards a line's PropertyChanged
        // to DocumentLinePropertyChanged. Allocations and production batches are synced without
        // such a forwarder.
        SyncCollection<DocumentLine, DocumentLineModel>(document.DocumentLines, DocumentLines,
            (sender, args) => DocumentLinePropertyChanged?.Invoke(sender, args));

        document.PackagingMaterialAllocations ??= [];
        SyncCollection<PackagingMaterialAllocation, PackagingMaterialAllocationModel>(document.PackagingMaterialAllocations, PackagingMaterialAllocations);

        document.DocumentProductionBatches ??= [];
        SyncCollection<DocumentProductionBatch, DocumentProductionBatchModel>(document.DocumentProductionBatches, DocumentProductionBatches);

        // The wrapper is created over _componentLines before that list is filled, so it reflects
        // every later Add and Remove without being rebuilt.
        ComponentLines = new ReadOnlyObservableCollection<DocumentLineModel>(_componentLines);

        // Initial pass over the lines that already exist. For example, an entity with three lines
        // of which one is Component leaves ComponentLines with that single line.
        foreach (var dl in DocumentLines)
        {
            if (dl.DocumentLineType == DocumentLineType.Component)
            {
                _componentLines.Add(dl);
            }
        }

        // Keeps ComponentLines in step with DocumentLines for Add and Remove actions. The line
        // type is checked when the event fires, so only lines that are Component at that moment
        // enter or leave the view.
        DocumentLines.CollectionChanged += (s, e) =>
        {
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    // NewItems is checked for null before the loop, so an Add event without items
                    // leaves ComponentLines unchanged.
                    if (e.NewItems != null)
                        foreach (DocumentLineModel item in e.NewItems)
                        {
                            if (item.DocumentLineType == DocumentLineType.Component)
                            {
                                _componentLines.Add(item);
                            }
                        }
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    if (e.OldItems != null)
                        foreach (DocumentLineModel item in e.OldItems)
                        {
                            // Removal is filtered by the same type test as addition. Removing a
                            // line that is not in _componentLines simply has no effect on the
                            // collection.
                            if (item.DocumentLineType == DocumentLineType.Component)
                            {
                                _componentLines.Remove(item);
                            }
                        }
                    break;
            };
        };
    }

    /// <summary>
    /// Static factory that satisfies IFactory&lt;Document, DocumentModel&gt;, letting generic code
    /// construct the model from an entity without calling a constructor directly.
    /// </summary>
    public static DocumentModel New(Document e)
    {
        return new(e);
    }

    /// <summary>
    /// Read-only pass-through; the model never assigns the entity's Id.
    /// </summary>
    public Guid? Id => _entity.Id;
    /// <summary>
    /// Each property in this pattern calls SetProperty with the current entity value, the new
    /// value, the entity and a setter lambda. The lambda writes into the entity and a change
    /// notification is raised. The setter is private because the value is derived from the
    /// DocumentType navigation setter below.
    /// </summary>
    public Guid? DocumentTypeId { get => _entity.DocumentTypeId; private set => SetProperty(_entity.DocumentTypeId, value, _entity, (u, n) => u.DocumentTypeId = n); }
    public string DocumentTypeCode { get => _entity.DocumentTypeCode; private set => SetProperty(_entity.DocumentTypeCode, value, _entity, (u, n) => u.DocumentTypeCode = n); }
    public string DocumentTypeDescription { get => _entity.DocumentTypeDescription; private set => SetProperty(_entity.DocumentTypeDescription, value, _entity, (u, n) => u.DocumentTypeDescription = n); }
    public Guid? SeriesId { get => _entity.SeriesId; private set => SetProperty(_entity.SeriesId, value, _entity, (u, n) => u.SeriesId = n); }
    public string SeriesCode { get => _entity.SeriesCode; private set => SetProperty(_entity.SeriesCode, value, _entity, (u, n) => u.SeriesCode = n); }
    /// <summary>
    /// Number, the dates, quantities, LicensePlate and SupplierDocumentReference have public
    /// setters and are edited directly. Ids and names tied to a navigation object can only change
    /// through that object's setter.
    /// </summary>
    public int Number { get => _entity.Number; set => SetProperty(_entity.Number, value, _entity, (u, n) => u.Number = n); }
    public Guid? DocumentStatusId { get => _entity.DocumentStatusId; private set => SetProperty(_entity.DocumentStatusId, value, _entity, (u, n) => u.DocumentStatusId = n); }
    /// <summary>
    /// Barcode has no setter on the model, so it only reflects whatever the entity already holds.
    /// </summary>
    public string? Barcode => _entity.Barcode;
    public DateTime Date { get => _entity.Date; set => SetProperty(_entity.Date, value, _entity, (u, n) => u.Date = n); }
    public DateTime? PlannedProductionDate { get => _entity.PlannedProductionDate; set => SetProperty(_entity.PlannedProductionDate, value, _entity, (u, n) => u.PlannedProductionDate = n); }
    public Guid? RelatedDocumentId { get => _entity.RelatedDocumentId; private set => SetProperty(_entity.RelatedDocumentId, value, _entity, (u, n) => u.RelatedDocumentId = n); }
    public Guid? OriginLocationId
    {
        get => _entity.OriginLocationId;
        private set => SetProperty(_entity.OriginLocationId, value, _entity, (u, n) => u.OriginLocationId = n);
    }
    public string OriginLocationName
    {
        get => _entity.OriginLocationName;
        private set => SetProperty(_entity.OriginLocationName, value, _entity, (u, n) => u.OriginLocationName = n);
    }
    public string OriginLocationAddress
    {
        get => _entity.OriginLocationAddress;
        private set => SetProperty(_entity.OriginLocationAddress, value, _entity, (u, n) => u.OriginLocationAddress = n);
    }
    public string OriginLocationCity
    {
        get => _entity.OriginLocationCity;
        private set => SetProperty(_entity.OriginLocationCity, value, _entity, (u, n) => u.OriginLocationCity = n);
    }
    public string OriginLocationPostalCode
    {
        get => _entity.OriginLocationPostalCode;
        private set => SetProperty(_entity.OriginLocationPostalCode, value, _entity, (u, n) => u.OriginLocationPostalCode = n);
    }
    public string OriginLocationCountryName
    {
        get => _entity.OriginLocationCountryName;
        private set => SetProperty(_entity.OriginLocationCountryName, value, _entity, (u, n) => u.OriginLocationCountryName = n);
    }

    /// <summary>
    /// CustomerId and CustomerName are filled by the Customer setter from the CustomerModel, not
    /// from an entity.
    /// </summary>
    public Guid? CustomerId {
        get => _entity.CustomerId;
        private set => SetProperty(_entity.CustomerId, value, _entity, (u, n) => u.CustomerId = n);
    }
    public string CustomerName {
        get => _entity.CustomerName;
        private set => SetProperty(_entity.CustomerName, value, _entity, (u, n) => u.CustomerName = n);
    }
    /// <summary>
    /// Set only by the DeliveryCustomerAddress setter; no name or address text is copied for the
    /// delivery address.
    /// </summary>
    public Guid? DeliveryCustomerAddressId {
        get => _entity.DeliveryCustomerAddressId;
        private set => SetProperty(_entity.DeliveryCustomerAddressId, value, _entity, (u, n) => u.DeliveryCustomerAddressId = n);
    }
    public Guid? SupplierId
    {
        get => _entity.SupplierId;
        private set => SetProperty(_entity.SupplierId, value, _entity, (u, n) => u.SupplierId = n);
    }
    public string? SupplierName
    {
        get => _entity.SupplierName;
        private set => SetProperty(_entity.SupplierName, value, _entity, (u, n) => u.SupplierName = n);
    }
    public string? SupplierDocumentReference
    {
        get => _entity.SupplierDocumentReference;
        set => SetProperty(_entity.SupplierDocumentReference, value, _entity, (u, n) => u.SupplierDocumentReference = n);
    }
    public Guid? DestinationLocationId
    {
        get => _entity.DestinationLocationId;
        private set => SetProperty(_entity.DestinationLocationId, value, _entity, (u, n) => u.DestinationLocationId = n);
    }
    public string DestinationLocationName
    {
        get => _entity.DestinationLocationName;
        private set => SetProperty(_entity.DestinationLocationName, value, _entity, (u, n) => u.DestinationLocationName = n);
    }
    public string DestinationLocationAddress
    {
        get => _entity.DestinationLocationAddress;
        private set => SetProperty(_entity.DestinationLocationAddress, value, _entity, (u, n) => u.DestinationLocationAddress = n);
    }
    public string DestinationLocationCity
    {
        get => _entity.DestinationLocationCity;
        private set => SetProperty(_entity.DestinationLocationCity, value, _entity, (u, n) => u.DestinationLocationCity = n);
    }
    public string DestinationLocationPostalCode
    {
        get => _entity.DestinationLocationPostalCode;
        private set => SetProperty(_entity.DestinationLocationPostalCode, value, _entity, (u, n) => u.DestinationLocationPostalCode = n);
    }
    public string DestinationLocationCountryName
    {
        get => _entity.DestinationLocationCountryName;
        private set => SetProperty(_entity.DestinationLocationCountryName, value, _entity, (u, n) => u.DestinationLocationCountryName = n);
    }
    public Guid? ProductId
    {
        get => _entity.ProductId;
        private set => SetProperty(_entity.ProductId, value, _entity, (u, n) => u.ProductId = n);
    }
    public Guid? BOMId
    {
        get => _entity.BOMId;
        private set => SetProperty(_entity.BOMId, value, _entity, (u, n) => u.BOMId = n);
    }
    public Guid? ProductPackagingId
    {
        get => _entity.ProductPackagingId;
        private set => SetProperty(_entity.ProductPackagingId, value, _entity, (u, n) => u.ProductPackagingId = n);
    }
    public Guid? EggGraderId
    {
        get => _entity.EggGraderId;
        private set => SetProperty(_entity.EggGraderId, value, _entity, (u, n) => u.EggGraderId = n);
    }
    public Guid? CarrierId
    {
        get => _entity.CarrierId;
        private set => SetProperty(_entity.CarrierId, value, _entity, (u, n) => u.CarrierId = n);
    }
    public string LicensePlate
    {
        get => _entity.LicensePlate;
        set => SetProperty(_entity.LicensePlate, value, _entity, (u, n) => u.LicensePlate = n);
    }
    public Guid? DriverId
    {
        get => _entity.DriverId;
        private set => SetProperty(_entity.DriverId, value, _entity, (u, n) => u.DriverId = n);
    }
    public string DriverName
    {
        get => _entity.DriverName;
        private set => SetProperty(_entity.DriverName, value, _entity, (u, n) => u.DriverName = n);
    }
    public Guid? VehicleId
    {
        get => _entity.VehicleId;
        private set => SetProperty(_entity.VehicleId, value, _entity, (u, n) => u.VehicleId = n);
    }
    public string VehicleModel
    {
        get => _entity.VehicleModel;
        private set => SetProperty(_entity.VehicleModel, value, _entity, (u, n) => u.VehicleModel = n);
    }
    public string VehicleLicensePlate
    {
        get => _entity.VehicleLicensePlate;
        private set => SetProperty(_entity.VehicleLicensePlate, value, _entity, (u, n) => u.VehicleLicensePlate = n);
    }
    public DateTime? LayDate
    {
        get => _entity.LayDate;
        set => SetProperty(_entity.LayDate, value, _entity, (u, n) => u.LayDate = n);
    }
    public DateTime? ProductionDate
    {
        get => _entity.ProductionDate;
        set => SetProperty(_entity.ProductionDate, value, _entity, (u, n) => u.ProductionDate = n);
    }
    public DateTime? DispatchDate
    {
        get => _entity.DispatchDate;
        set => SetProperty(_entity.DispatchDate, value, _entity, (u, n) => u.DispatchDate = n);
    }
    public DateTime? EstimatedArrivalDate
    {
        get => _entity.EstimatedArrivalDate;
        set => SetProperty(_entity.EstimatedArrivalDate, value, _entity, (u, n) => u.EstimatedArrivalDate = n);
    }
    public DateTime? ShipmentDate
    {
        get => _entity.ShipmentDate;
        set => SetProperty(_entity.ShipmentDate, value, _entity, (u, n) => u.ShipmentDate = n);
    }
    public DateTime? PromisedDeliveryDate
    {
        get => _entity.PromisedDeliveryDate;
        set => SetProperty(_entity.PromisedDeliveryDate, value, _entity, (u, n) => u.PromisedDeliveryDate = n);
    }
    public decimal QuantityPlanned
    {
        get => _entity.QuantityPlanned;
        set => SetProperty(_entity.QuantityPlanned, value, _entity, (u, n) => u.QuantityPlanned = n);
    }
    public decimal QuantityProduced
    {
        get => _entity.QuantityProduced;
        set => SetProperty(_entity.QuantityProduced, value, _entity, (u, n) => u.QuantityProduced = n);
    }
    /// <summary>
    /// Setting the navigation also refreshes the three denormalized fields. For example, assigning
    /// null gives DocumentTypeId null and empty strings for the code and description, not null
    /// strings.
    /// </summary>
    public DocumentType DocumentType
    {
        get => _entity.DocumentType;
        set
        {
            SetProperty(_entity.DocumentType, value, _entity, (u, n) => u.DocumentType = n);
            DocumentTypeId = value?.Id;
            DocumentTypeCode = value?.Code ?? "";
            DocumentTypeDescription = value?.Description ?? "";
        }
    }
    /// <summary>
    /// Series copies only its Id and Code; a null series leaves SeriesId null and SeriesCode empty.
    /// </summary>
    public Series Series
    {
        get => _entity.Series;
        set
        {
            SetProperty(_entity.Series, value, _entity, (u, n) => u.Series = n);
            SeriesId = value?.Id;
            SeriesCode = value?.Code ?? "";
        }
    }
    /// <summary>
    /// Only the id is copied for status, related document, product, BOM, packaging, grader and
    /// carrier; no names are stored for them.
    /// </summary>
    public DocumentStatus DocumentStatus
    {
        get => _entity.DocumentStatus;
        set
        {
            SetProperty(_entity.DocumentStatus, value, _entity, (u, n) => u.DocumentStatus = n);
            DocumentStatusId = value?.Id;
        }
    }
    public Document RelatedDocument
    {
        get => _entity.RelatedDocument;
        set
        {
            SetProperty(_entity.RelatedDocument, value, _entity, (u, n) => u.RelatedDocument = n);
            RelatedDocumentId = value?.Id;
        }
    }
    /// <summary>
    /// SupplierName falls back to string.Empty when the supplier is null, even though the property
    /// type allows null.
    /// </summary>
    public Supplier Supplier
    {
        get => _entity.Supplier;
        set
        {
            SetProperty(_entity.Supplier, value, _entity, (u, n) => u.Supplier = n);
            SupplierId = value?.Id;
            SupplierName = value?.Name ?? string.Empty;
        }
    }
    /// <summary>
    /// The model wrapper is kept for the getter, while the entity receives the wrapped
    /// Document-side object from GetEntity. The entity and the model therefore point at the same
    /// customer data.
    /// </summary>
    public CustomerModel Customer
    {
        get => _customer;
        set
        {
            // The field is assigned before SetProperty, so any handler that reacts to the entity
            // change and reads Customer already sees the new model.
            _customer = value;
            SetProperty(_entity.Customer, value?.GetEntity(), _entity, (u, n) => u.Customer = n);
            CustomerId = value?.Id;
            CustomerName = value?.Name ?? string.Empty;
        }
    }
    /// <summary>
    /// Mirrors the Customer setter: the model is stored locally and its entity is written to the
    /// Document, together with the id.
    /// </summary>
    public CustomerAddressModel DeliveryCustomerAddress
    {
        get => _deliveryCustomerAddress;
        set
        {
            _deliveryCustomerAddress = value;
            SetProperty(_entity.DeliveryCustomerAddress, value?.GetEntity(), _entity, (u, n) => u.DeliveryCustomerAddress = n);
            DeliveryCustomerAddressId = value?.Id;
        }
    }
    /// <summary>
    /// Copies the location into six flattened fields so the document keeps its own snapshot of the
    /// origin address. Each field falls back to an empty string when the location, or for the
    /// country name the location's Country, is null.
    /// </summary>
    public Location OriginLocation
    {
        get => _entity.OriginLocation;
        set
        {
            SetProperty(_entity.OriginLocation, value, _entity, (u, n) => u.OriginLocation = n);
            OriginLocationId = value?.Id;
            OriginLocationName = value?.Name ?? string.Empty;
            OriginLocationAddress = value?.Address ?? string.Empty;
            OriginLocationCity = value?.City ?? string.Empty;
            OriginLocationPostalCode = value?.PostalCode ?? string.Empty;
            // Both the location and its Country may be null here. For example, a location with no
            // Country yields an empty OriginLocationCountryName while the other fields are still
            // filled.
            OriginLocationCountryName = value?.Country?.Name ?? string.Empty;
        }
    }
    /// <summary>
    /// Same flattening as OriginLocation, writing into the six Destination fields.
    /// </summary>
    public Location DestinationLocation
    {
        get => _entity.DestinationLocation;
        set
        {
            SetProperty(_entity.DestinationLocation, value, _entity, (u, n) => u.DestinationLocation = n);
            DestinationLocationId = value?.Id;
            DestinationLocationName = value?.Name ?? string.Empty;
            DestinationLocationAddress = value?.Address ?? string.Empty;
            DestinationLocationCity = value?.City ?? string.Empty;
            DestinationLocationPostalCode = value?.PostalCode ?? string.Empty;
            DestinationLocationCountryName = value?.Country?.Name ?? string.Empty;
        }
    }
    public Product Product
    {
        get => _entity.Product;
        set
        {
            SetProperty(_entity.Product, value, _entity, (u, n) => u.Product = n);
            ProductId = value?.Id;
        }
    }
    public BOM BOM
    {
        get => _entity.BOM;
        set
        {
            SetProperty(_entity.BOM, value, _entity, (u, n) => u.BOM = n);
            BOMId = value?.Id;
        }
    }
    public ProductPackaging ProductPackaging
    {
        get => _entity.ProductPackaging;
        set
        {
            SetProperty(_entity.ProductPackaging, value, _entity, (u, n) => u.ProductPackaging = n);
            ProductPackagingId = value?.Id;
        }
    }
    public EggGrader EggGrader
    {
        get => _entity.EggGrader;
        set
        {
            SetProperty(_entity.EggGrader, value, _entity, (u, n) => u.EggGrader = n);
            EggGraderId = value?.Id;
        }
    }
    public Carrier Carrier
    {
        get => _entity.Carrier;
        set
        {
            SetProperty(_entity.Carrier, value, _entity, (u, n) => u.Carrier = n);
            CarrierId = value?.Id;
        }
    }
    /// <summary>
    /// Driver copies its Id and Name; a null driver clears the id and sets DriverName to an empty
    /// string.
    /// </summary>
    public Driver Driver
    {
        get => _entity.Driver;
        set
        {
            SetProperty(_entity.Driver, value, _entity, (u, n) => u.Driver = n);
            DriverId = value?.Id;
            DriverName = value?.Name ?? string.Empty;
        }
    }
    /// <summary>
    /// The vehicle's license plate goes into VehicleLicensePlate. This is separate from the
    /// document's own editable LicensePlate, which this setter does not touch.
    /// </summary>
    public Vehicle Vehicle
    {
        get => _entity.Vehicle;
        set
        {
            SetProperty(_entity.Vehicle, value, _entity, (u, n) => u.Vehicle = n);
            VehicleId = value?.Id;
            VehicleModel = value?.Model ?? string.Empty;
            VehicleLicensePlate = value?.LicensePlate ?? string.Empty;
        }
    }
    /// <summary>
    /// Built anew on every read by walking all allocations of all lines, so it raises no change
    /// notification of its own. No de-duplication is applied: a unit referenced by two allocations
    /// appears twice in the list.
    /// </summary>
    public List<HandlingUnit> HandlingUnits => DocumentLines
        .SelectMany(dl => dl.DocumentLineAllocations) // gives you all allocations in a flat list
        .Where(dla => dla.DestinationHandlingUnit != null) // filter out null ones (no handling unit)
        .Select(dla => dla.DestinationHandlingUnit)        // get the HandlingUnit from each allocation
        .ToList();

    /// <summary>
    /// Read-only view over _componentLines, assigned once in the constructor. Callers can observe
    /// it but add or remove component lines only through DocumentLines.
    /// </summary>
    public ReadOnlyObservableCollection<DocumentLineModel> ComponentLines { get; }

    /// <summary>
    /// The toolkit source generator turns this field into an observable IsSelected property. It
    /// lives only on the model and is never written to the Document entity.
    /// </summary>
    [ObservableProperty]
    private bool isSelected;
}
