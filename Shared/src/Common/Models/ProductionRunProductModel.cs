/*
 * Wraps a ProductionRunProduct entity as a bindable model whose property setters write straight
 * through to the entity via SetProperty. The constructor parses the entity's comma-separated zone
 * and lane strings into de-duplicated, sorted observable collections and writes the normalised
 * strings back. Only then does it subscribe to collection changes, so each later add, remove or
 * replace rebuilds ZonesStr or LanesStr from the collection. Navigation setters also keep the
 * matching id in step, and StateSortOrder ranks the run by its state code.
 */
using Shared.Data.Entities;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace Shared.Common.Models;

public class ProductionRunProductModel : BaseEntityModel<ProductionRunProduct, ProductionRunProductModel>, IFactory<ProductionRunProduct, ProductionRunProductModel>
{
    /// <summary>
    /// Wraps a new empty entity, so it goes through the same zone and lane parsing as any other
    /// entity.
    /// </summary>
    public ProductionRunProductModel() : this(new ProductionRunProduct()){ }

    public ObservableCollection<string> Zones { get; } = new(); 
    public ObservableCollection<string> Lanes { get; } = new();

    public ProductionRunProductModel(ProductionRunProduct productionRunProduct) : base(productionRunProduct)
    {
        // Ordering by length, then by text, keeps numeric codes in numeric order: "10,2,,2,1"
        // splits to 10,2,2,1 with the empty entry dropped, Distinct gives 10,2,1, the sort gives
        // 1,2,10, and ZonesStr becomes "1,2,10".
        var zones = productionRunProduct.ZonesStr.Split(',', StringSplitOptions.RemoveEmptyEntries).Distinct()
            .OrderBy(z => z.Length).ThenBy(z => z).ToList();
        
        ZonesStr = string.Join(',', zones);
        
        Zones.Clear();
        foreach (var zone in zones)
        {
            Zones.Add(zone);
        }

        // Subscribing after the collection is filled keeps the initial adds from each rewriting
        // ZonesStr.
        Zones.CollectionChanged += Zones_CollectionChanged;
        
        var lanes = productionRunProduct.LanesStr.Split(',', StringSplitOptions.RemoveEmptyEntries).Distinct()
            .OrderBy(z => z.Length).ThenBy(z => z).ToList();
        
        LanesStr = string.Join(',', lanes);
        
        Lanes.Clear();
        foreach (var lane in lanes)
        {
            Lanes.Add(lane);
        }
        
        // Same ordering as for zones; lane changes are tracked only after the initial fill.
        Lanes.CollectionChanged += Lanes_CollectionChanged;
    }
    
    public static ProductionRunProductModel New(ProductionRunProduct e) => new(e);

    /// <summary>
    /// Duplicates added to Zones stay in the collection but appear once in ZonesStr; clearing Zones
    /// sets ZonesStr to an empty string.
    /// </summary>
    private void Zones_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        var zones = Zones.Distinct()
            .OrderBy(z => z.Length).ThenBy(z => z).ToList();
        
        ZonesStr = string.Join(',', zones); 
        
    }

    /// <summary>
    /// Rebuilds LanesStr from the whole collection on every change, so the string always reflects
    /// the current Lanes contents in sorted order.
    /// </summary>
    private void Lanes_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        
        var lanes = Lanes.Distinct()
            .OrderBy(z => z.Length).ThenBy(z => z).ToList();
        
        LanesStr = string.Join(',', lanes); 
    }
    

    public Guid? Id => _entity.Id;
    
    public int MobaId
    {
        get => _entity.MobaId;
        set => SetProperty(_entity.MobaId, value, _entity, (u,n)=> u.MobaId = n);
    }
    public DateTime? StartDate
    {
        get => _entity.StartDate;
        set => SetProperty(_entity.StartDate, value, _entity, (u,n)=> u.StartDate = n);
    }
    public Guid? ProductionOrderDocumentId
    {
        get => _entity.ProductionOrderDocumentId;
        // Id setters are private and are set only by the navigation setters below, so each id
        // always matches its navigation object.
        private set => SetProperty(_entity.ProductionOrderDocumentId, value, _entity, (u,n) => u.ProductionOrderDocumentId = n);
    }
    public Guid? ProductId
    {
        get => _entity.ProductId;
        private set => SetProperty(_entity.ProductId, value, _entity, (u,n) => u.ProductId = n);
    }
    public Guid? BOMId
    {
        get => _entity.BOMId;
        private set => SetProperty(_entity.BOMId, value, _entity, (u,n) => u.BOMId = n);
    }
    public Guid? ProductPackagingId
    {
        get => _entity.ProductPackagingId;
        private set => SetProperty(_entity.ProductPackagingId, value, _entity, (u,n) => u.ProductPackagingId = n);
    }
    public decimal PlannedQuantity
    {
        get => _entity.PlannedQuantity;
        set => SetProperty(_entity.PlannedQuantity, value, _entity, (u,n)=> u.PlannedQuantity = n);
    }
    public decimal Quantity
    {
        get => _entity.Quantity;
        set => SetProperty(_entity.Quantity, value, _entity, (u,n)=> u.Quantity = n);
    }
    public DateTime? BestBeforeDate
    {
        get => _entity.BestBeforeDate;
        set => SetProperty(_entity.BestBeforeDate, value, _entity, (u,n)=> u.BestBeforeDate = n);
    }
    /// <summary>
    /// Read-only from outside; it changes only through the Lanes collection or the constructor's
    /// normalisation.
    /// </summary>
    public string LanesStr
    {
        get => _entity.LanesStr;
        private set => SetProperty(_entity.LanesStr, value, _entity, (u,n)=> u.LanesStr = n);
    }

    public string ZonesStr
    {
        get => _entity.ZonesStr;
        private set => SetProperty(_entity.ZonesStr, value, _entity, (u,n)=> u.ZonesStr = n);
    }
    public Guid? ProductionStateId
    {
        get => _entity.ProductionStateId;
        private set => SetProperty(_entity.ProductionStateId, value, _entity, (u,n) => u.ProductionStateId = n);
    }
    public Document? ProductionOrderDocument
    {
        get => _entity.ProductionOrderDocument;
        set
        {
            SetProperty(_entity.ProductionOrderDocument, value, _entity, (u, n) => u.ProductionOrderDocument = n);
            // Assigning null clears the id as well as the navigation.
            ProductionOrderDocumentId = value?.Id;
        }
    }
    public Product? Product
    {
        get => _entity.Product;
        set
        {
            SetProperty(_entity.Product, value, _entity, (u, n) => u.Product = n);
            ProductId = value?.Id;
        }
    }
    public BOM? BOM
    {
        get => _entity.BOM;
        set
        {
            SetProperty(_entity.BOM, value, _entity, (u, n) => u.BOM = n);
            BOMId = value?.Id;
        }
    }
    public ProductPackaging? ProductPackaging
    {
        get => _entity.ProductPackaging;
        set
        {
            SetProperty(_entity.ProductPackaging, value, _entity, (u, n) => u.ProductPackaging = n);
            ProductPackagingId = value?.Id;
        }
    }
    public ProductionState? ProductionState
    {
        get => _entity.ProductionState;
        set
        {
            SetProperty(_entity.ProductionState, value, _entity, (u, n) => u.ProductionState = n);
            ProductionStateId = value?.Id;
        }
    }

    /// <summary>
    /// Later states get higher values: "finished" is 6 and "draft" is 1. No state or an unlisted
    /// code gives 0, so sorting descending puts finished runs first and unknown ones last.
    /// </summary>
    public int StateSortOrder => ProductionState?.Code switch
    {
        "finished" => 6,
        "stopped" => 5,
        "inProgress" => 4,
        "pending" => 3,
        "ready" => 2,
        "draft" => 1,
        _ => 0
    };
}
