/*
 * Wraps a Product entity as a bindable model. Scalar properties read straight from the wrapped
 * entity and write through the base SetProperty, with a callback that assigns the entity field.
 * Navigation setters store the related object and then copy its Id into a matching key property
 * whose setter is private, so keys change only through those navigation setters. The constructor
 * makes sure each of the five child collections on the entity exists and hands it, with a
 * model-side ObservableCollection, to SyncCollection. CurrentStock is the only scalar held on the
 * model itself instead of on the entity.
 */
using Shared.Data.Entities;
using System;
using System.Collections.ObjectModel;

namespace Shared.Common.Models;
public class ProductModel : BaseEntityModel<Product, ProductModel>, IFactory<Product,ProductModel>
{
    /// <summary>
    /// Builds a model around a fresh Product, and through the chained constructor that Product gets
    /// five empty child collections.
    /// </summary>
    public ProductModel() : this(new Product())
    {

    }
    /// <summary>
    /// Auto-property initializers run before the chained constructor body, so these collections
    /// already exist when SyncCollection receives them. Being get-only, each keeps the same
    /// instance for the model's lifetime.
    /// </summary>
    public ObservableCollection<BOMModel> BOMs { get; } = [];
    public ObservableCollection<ProductSupplierModel> ProductSuppliers { get; } = [];
    public ObservableCollection<ProductHandlingUnitTypeMappingModel> ProductHandlingUnitTypeMappings { get; } = [];
    public ObservableCollection<PackSpecProductModel> PackSpecProducts { get; } = [];
    public ObservableCollection<ProductPackagingModel> ProductPackagings { get; } = [];

    /// <summary>
    /// Each ??= replaces a null collection on the entity with an empty one before it is paired. A
    /// Product loaded without its children still gets usable lists, and those lists are attached to
    /// the entity itself, not only to the model.
    /// </summary>
    public ProductModel(Product product) : base(product)
    {
        product.BOMs ??= [];
        SyncCollection(product.BOMs, BOMs);
        product.ProductSuppliers ??= [];
        SyncCollection(product.ProductSuppliers, ProductSuppliers);
        product.ProductHandlingUnitTypeMappings ??= [];
        SyncCollection(product.ProductHandlingUnitTypeMappings, ProductHandlingUnitTypeMappings);
        product.ProductPackagings ??= [];
        SyncCollection(product.ProductPackagings, ProductPackagings);
        product.PackSpecProducts ??= [];
        SyncCollection(product.PackSpecProducts, PackSpecProducts);
    }
    /// <summary>
    /// Factory reached through IFactory. The new modifier hides the base member of the same name,
    /// so a call made through BaseEntityModel resolves to the base member, not this one.
    /// </summary>
    public new static ProductModel New(Product e) => new ProductModel(e);
    /// <summary>
    /// Read-only: the key can be read but never set through the model.
    /// </summary>
    public Guid? Id => _entity.Id;
    public string Reference
    {
        get => _entity.Reference;
        // Passes the old value, the new value, the entity and an assigning callback to the base
        // SetProperty, which decides whether the callback runs. The same pattern repeats for every
        // writable scalar below.
        set => SetProperty(_entity.Reference, value, _entity, (u, n) => u.Reference = n);
    }

    public string Name
    {
        get => _entity.Name;
        set => SetProperty(_entity.Name, value, _entity, (u, n) => u.Name = n);
    }

    public string GTIN
    {
        get => _entity.GTIN;
        set => SetProperty(_entity.GTIN, value, _entity, (u, n) => u.GTIN = n);
    }

    public int ExpirationDays
    {
        get => _entity.ExpirationDays;
        set => SetProperty(_entity.ExpirationDays, value, _entity, (u, n) => u.ExpirationDays = n);
    }

    public string Barcode
    {
        get => _entity.Barcode;
        set => SetProperty(_entity.Barcode, value, _entity, (u, n) => u.Barcode = n);
    }

    /// <summary>
    /// The private setter means this key moves only when the ProductType navigation setter assigns
    /// it, which keeps key and navigation in step. The same holds for the other private-set keys
    /// below.
    /// </summary>
    public Guid? ProductTypeId
    {
        get => _entity.ProductTypeId;
        private set => SetProperty(_entity.ProductTypeId, value, _entity, (u, n) => u.ProductTypeId = n);
    }

    public Guid? UOMId
    {
        get => _entity.UOMId;
        private set => SetProperty(_entity.UOMId, value, _entity, (u, n) => u.UOMId = n);
    }

    public Guid? EggGradeId
    {
        get => _entity.EggGradeId;
        private set => SetProperty(_entity.EggGradeId, value, _entity, (u, n) => u.EggGradeId = n);
    }

    public Guid? EggProductionSystemId
    {
        get => _entity.EggProductionSystemId;
        private set => SetProperty(_entity.EggProductionSystemId, value, _entity, (u, n) => u.EggProductionSystemId = n);
    }

    public Guid? EggSizeId
    {
        get => _entity.EggSizeId;
        private set => SetProperty(_entity.EggSizeId, value, _entity, (u, n) => u.EggSizeId = n);
    }

    public Guid? EggDefectId
    {
        get => _entity.EggDefectId;
        private set => SetProperty(_entity.EggDefectId, value, _entity, (u, n) => u.EggDefectId = n);
    }

    public Guid? StockTrackingTypeId
    {
        get => _entity.StockTrackingTypeId;
        private set => SetProperty(_entity.StockTrackingTypeId, value, _entity, (u, n) => u.StockTrackingTypeId = n);
    }

    public Guid? ActivityStatusId
    {
        get => _entity.ActivityStatusId;
        private set => SetProperty(_entity.ActivityStatusId, value, _entity, (u, n) => u.ActivityStatusId = n);
    }

    public bool HasQualityControl
    {
        get => _entity.HasQualityControl;
        set => SetProperty(_entity.HasQualityControl, value, _entity, (u, n) => u.HasQualityControl = n);
    }

    public bool CanBePurchased
    {
        get => _entity.CanBePurchased;
        set => SetProperty(_entity.CanBePurchased, value, _entity, (u, n) => u.CanBePurchased = n);
    }

    public bool CanBeSold
    {
        get => _entity.CanBeSold;
        set => SetProperty(_entity.CanBeSold, value, _entity, (u, n) => u.CanBeSold = n);
    }

    public Guid? DefaultPurchaseUOMId
    {
        get => _entity.DefaultPurchaseUOMId;
        private set => SetProperty(_entity.DefaultPurchaseUOMId, value, _entity, (u, n) => u.DefaultPurchaseUOMId = n);
    }

    public Guid? DefaultSalesUOMId
    {
        get => _entity.DefaultSalesUOMId;
        private set => SetProperty(_entity.DefaultSalesUOMId, value, _entity, (u, n) => u.DefaultSalesUOMId = n);
    }

    public string AltReference
    {
        get => _entity.AltReference;
        set => SetProperty(_entity.AltReference, value, _entity, (u, n) => u.AltReference = n);
    }

    /// <summary>
    /// Writes the navigation first, then its key from value?.Id. Assigning a type with Id g sets
    /// ProductTypeId to g, and assigning null clears both.
    /// </summary>
    public ProductType? ProductType // navigation 
    {
        get => _entity.ProductType;
        set
        {
            SetProperty(_entity.ProductType, value, _entity, (u, n) => u.ProductType = n);
            ProductTypeId = value?.Id;
        }
    }

    public UOM? UOM // navigation 
    {
        get => _entity.UOM;
        set
        {
            SetProperty(_entity.UOM, value, _entity, (u, n) => u.UOM = n);
            UOMId = value?.Id;
        }
    }

    public EggGrade? EggGrade // navigation 
    {
        get => _entity.EggGrade;
        set
        {
            SetProperty(_entity.EggGrade, value, _entity, (u, n) => u.EggGrade = n);
            EggGradeId = value?.Id;
        }
    }

    public EggProductionSystem? EggProductionSystem // navigation 
    {
        get => _entity.EggProductionSystem;
        set
        {
            SetProperty(_entity.EggProductionSystem, value, _entity, (u, n) => u.EggProductionSystem = n);
            EggProductionSystemId = value?.Id;
        }
    }

    public EggSize? EggSize // navigation 
    {
        get => _entity.EggSize;
        set
        {
            SetProperty(_entity.EggSize, value, _entity, (u, n) => u.EggSize = n);
            EggSizeId = value?.Id;
        }
    }

    public EggDefect? EggDefect // navigation 
    {
        get => _entity.EggDefect;
        set
        {
            SetProperty(_entity.EggDefect, value, _entity, (u, n) => u.EggDefect = n);
            EggDefectId = value?.Id;
        }
    }

    public ActivityStatus? ActivityStatus // navigation 
    {
        get => _entity.ActivityStatus;
        set
        {
            SetProperty(_entity.ActivityStatus, value, _entity, (u, n) => u.ActivityStatus = n);
            ActivityStatusId = value?.Id;
        }
    }

    public StockTrackingType? StockTrackingType // navigation 
    {
        get => _entity.StockTrackingType;
        set
        {
            SetProperty(_entity.StockTrackingType, value, _entity, (u, n) => u.StockTrackingType = n);
            StockTrackingTypeId = value?.Id;
        }
    }

    /// <summary>
    /// UOM, DefaultPurchaseUOM and DefaultSalesUOM are separate references, each with its own key,
    /// so setting one leaves the other two unchanged.
    /// </summary>
    public UOM? DefaultPurchaseUOM // navigation 
    {
        get => _entity.DefaultPurchaseUOM;
        set
        {
            SetProperty(_entity.DefaultPurchaseUOM, value, _entity, (u, n) => u.DefaultPurchaseUOM = n);
            DefaultPurchaseUOMId = value?.Id;
        }
    }

    public UOM? DefaultSalesUOM // navigation 
    {
        get => _entity.DefaultSalesUOM;
        set
        {
            SetProperty(_entity.DefaultSalesUOM, value, _entity, (u, n) => u.DefaultSalesUOM = n);
            DefaultSalesUOMId = value?.Id;
        }
    }

    /// <summary>
    /// A plain auto-property with no entity backing and no SetProperty call, so its value is never
    /// written to the Product and setting it does not pass through SetProperty.
    /// </summary>
    public decimal CurrentStock { get; set; }
}
