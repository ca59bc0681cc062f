/*
 * Wraps a DocumentLineAllocation entity in a model whose properties read straight from the entity
 * and write through the base class's SetProperty. Each navigation property's setter stores the
 * object and then copies its Id into the matching foreign key through a private setter, so the key
 * and the object stay in step. The origin location, lot, origin handling unit and UOM setters also
 * call OnPropertyChanged for OriginName. Construction checks that the product, lot and UOM each
 * have their object loaded whenever their Id is set.
 */
using Shared.Data.Entities;
using System.Diagnostics.CodeAnalysis;

namespace Shared.Common.Models;

/// <summary>
/// Modelo de Localización para movimiento de inventario
/// </summary>
public class DocumentLineAllocationModel : BaseEntityModel<DocumentLineAllocation, DocumentLineAllocationModel>, IFactory<DocumentLineAllocation, DocumentLineAllocationModel>
{
    /// <summary>
    /// Passes a newly created entity to the main constructor, so the relation check runs here too.
    /// </summary>
    public DocumentLineAllocationModel() : this(new())
    { }

    public DocumentLineAllocationModel(DocumentLineAllocation documentLineAllocation) : base(documentLineAllocation)
    {
        // Runs on every construction, including through New, so a model never wraps an entity
        // whose product, lot or UOM Id is set while that object is missing.
        ValidateRelations();
    }

    // Validate relations.
    private void ValidateRelations()
    {
        // Only these three relations are checked; a set Id with a null object throws an Exception
        // whose message is the property name, such as "Product".
        if (_entity.ProductId.HasValue && (_entity.Product is null))
        {
            throw new Exception(nameof(Product));
        }

        if (_entity.LotId.HasValue && (_entity.Lot is null))
        {
            throw new Exception(nameof(Lot));
        }

        if (_entity.UOMId.HasValue && (_entity.UOM is null))
        {
            throw new Exception(nameof(UOM));
        }
    }

    #region Factory

    /// <summary>
    /// Allows to return instance of the model.
    /// </summary>
    /// <param name="e">Entity with data.</param>
    /// <returns>A model instance.</returns>
    public static DocumentLineAllocationModel New(DocumentLineAllocation e)
    {
        // Factory required by IFactory; it forwards to the constructor, so the same relation check
        // applies.
        return new DocumentLineAllocationModel(e);
    }

    #endregion Factory

    #region Properties


    public Guid? DocumentLineId
    {
        get => _entity.DocumentLineId;
        // The foreign key setters are private, so callers change an Id only by assigning the
        // matching navigation property.
        private set => SetProperty(_entity.DocumentLineId, value, _entity, (u, n) => u.DocumentLineId = n);
    }

    public Guid? ProductionBatchId
    {
        get => _entity.ProductionBatchId;
        private set => SetProperty(_entity.ProductionBatchId, value, _entity, (u, n) => u.ProductionBatchId = n);
    }

    public Guid? ProductId
    {
        get => _entity.ProductId;
        private set => SetProperty(_entity.ProductId, value, _entity, (u, n) => u.ProductId = n);
    }

    public decimal Quantity
    {
        get => _entity.Quantity;
        // Quantity is the only value here with a public setter and no related Id to keep in step.
        set => SetProperty(_entity.Quantity, value, _entity, (u, n) => u.Quantity = n);
    }

    public Guid? LotId
    {
        get => _entity.LotId;
        private set => SetProperty(_entity.LotId, value, _entity, (u, n) => u.LotId = n);
    }

    public Guid? OriginHandlingUnitId
    {
        get => _entity.OriginHandlingUnitId;
        private set => SetProperty(_entity.OriginHandlingUnitId, value, _entity, (u, n) => u.OriginHandlingUnitId = n);
    }

    public Guid? DestinationHandlingUnitId
    {
        get => _entity.DestinationHandlingUnitId;
        private set => SetProperty(_entity.DestinationHandlingUnitId, value, _entity, (u, n) => u.DestinationHandlingUnitId = n);
    }

    public Guid? UOMId
    {
        get => _entity.UOMId;
        private set => SetProperty(_entity.UOMId, value, _entity, (u, n) => u.UOMId = n);
    }

    public Guid? OriginLocationId
    {
        get => _entity.OriginLocationId;
        private set => SetProperty(_entity.OriginLocationId, value, _entity, (u, n) => u.OriginLocationId = n);
    }

    public Guid? DestinationLocationId
    {
        get => _entity.DestinationLocationId;
        private set => SetProperty(_entity.DestinationLocationId, value, _entity, (u, n) => u.DestinationLocationId = n);
    }

    public ProductionBatch? ProductionBatch
    {
        get => _entity.ProductionBatch;
        set
        {
            SetProperty(_entity.ProductionBatch, value, _entity, (u, n) => u.ProductionBatch = n);
            // Runs after the object is stored; assigning null also clears the Id.
            ProductionBatchId = value?.Id;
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
    public Location? OriginLocation
    {
        get => _entity.OriginLocation;
        set
        {
            SetProperty(_entity.OriginLocation, value, _entity, (u, n) => u.OriginLocation = n);
            OriginLocationId = value?.Id;
            // OriginName is built from the origin location, so its value changes along with it.
            OnPropertyChanged(nameof(OriginName));
        }
    }

    public Location? DestinationLocation
    {
        get => _entity.DestinationLocation;
        set
        {
            SetProperty(_entity.DestinationLocation, value, _entity, (u, n) => u.DestinationLocation = n);
            DestinationLocationId = value?.Id;
        }
    }

    public Lot? Lot
    {
        get => _entity.Lot;
        set
        {
            SetProperty(_entity.Lot, value, _entity, (u, n) => u.Lot = n);
            LotId = value?.Id;
            // The lot code is one of the parts of OriginName.
            OnPropertyChanged(nameof(OriginName));
        }
    }

    public HandlingUnit? DestinationHandlingUnit
    {
        get => _entity.DestinationHandlingUnit;
        set
        {
            SetProperty(_entity.DestinationHandlingUnit, value, _entity, (u, n) => u.DestinationHandlingUnit = n);
            DestinationHandlingUnitId = value?.Id;
        }
    }

    public HandlingUnit? OriginHandlingUnit
    {
        get => _entity.OriginHandlingUnit;
        set
        {
            SetProperty(_entity.OriginHandlingUnit, value, _entity, (u, n) => u.OriginHandlingUnit = n);
            OriginHandlingUnitId = value?.Id;
            // The handling unit label is one of the parts of OriginName.
            OnPropertyChanged(nameof(OriginName));
        }
    }

    public UOM? UOM
    {
        get => _entity.UOM;
        set
        {
            SetProperty(_entity.UOM, value, _entity, (u, n) => u.UOM = n);
            UOMId = value?.Id;
            OnPropertyChanged(nameof(OriginName));
        }
    }

    /// <summary>
    /// Gets the origin name for this
    /// </summary>
    public string OriginName
    {
        get
        {
            // With no origin location the result is empty, even when a lot or handling unit is
            // set.
            if (OriginLocation is null)
            {
                return string.Empty;
            }

            // Example: origin location "A1", lot "L-7" and no origin handling unit give "A1 -
            // L-7"; with a handling unit labelled "HU9" as well, the result is "A1 - L-7 - HU9".
            var parts = new List<string>() { OriginLocation.Name! };
            if (Lot is not null)
            {
                parts.Add(Lot.Code!);
            }
            if (OriginHandlingUnit is not null)
            {
                parts.Add(OriginHandlingUnit.LabelCode!);
            }
            return string.Join(" - ", parts);
        }
    }

    #endregion Properties
}
