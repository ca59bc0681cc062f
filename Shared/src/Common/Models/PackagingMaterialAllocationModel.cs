/*
 * Wraps a PackagingMaterialAllocation entity for views that bind to it. The constructor rejects an
 * entity whose product, lot or UOM id is set while the matching navigation object is not loaded.
 * Every id property has a private setter and changes only through its navigation setter, which
 * stores the object and then copies its Id, so each pair stays consistent. OriginName joins the
 * origin location, lot and origin handling unit into one display string. The setters that feed
 * OriginName raise its change notice.
 */
using Shared.Data.Entities;
using System;
using System.Collections.Generic;

namespace Shared.Common.Models
{
    public class PackagingMaterialAllocationModel : BaseEntityModel<PackagingMaterialAllocation, PackagingMaterialAllocationModel>, IFactory<PackagingMaterialAllocation, PackagingMaterialAllocationModel>
    {
        public PackagingMaterialAllocationModel() : this(new PackagingMaterialAllocation()) { }
        public PackagingMaterialAllocationModel(PackagingMaterialAllocation packagingMaterialAllocation) : base(packagingMaterialAllocation)
        {
            ValidateRelations();
        }
        /// <summary>
        /// Checks run in the order Product, Lot, UOM and stop at the first failure. For example,
        /// with ProductId set, Product null and LotId also dangling, the message is "Product". The
        /// location and handling unit pairs are not checked.
        /// </summary>
        private void ValidateRelations()
        {
            if (_entity.ProductId.HasValue && _entity.Product == null)
            {
                throw new Exception("Product");
            }
            if (_entity.LotId.HasValue && _entity.Lot == null)
            {
                throw new Exception("Lot");
            }
            if (_entity.UOMId.HasValue && _entity.UOM == null)
            {
                throw new Exception("UOM");
            }
        }
        public static PackagingMaterialAllocationModel New(PackagingMaterialAllocation e)
        {
            return new PackagingMaterialAllocationModel(e);
        }
        /// <summary>
        /// Returns the wrapped instance the setters write into, so changes made through the model
        /// are visible on it.
        /// </summary>
        public PackagingMaterialAllocation GetPackagingMaterialAllocation()
        {
            return _entity;
        }

        #region Properties

        public Guid? ProductId
        {
            get => _entity.ProductId;
            private set => SetProperty(_entity.ProductId, value, _entity, (u, n) => u.ProductId = n);
        }
        public decimal Quantity
        {
            get => _entity.Quantity;
            // Quantity is the only value here with a public setter that is stored as is, with no
            // related id to update.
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
        public Product Product
        {
            get => _entity.Product;
            set
            {
                SetProperty(_entity.Product, value, _entity, (u, n) => u.Product = n);
                // A null Product also clears ProductId.
                ProductId = value?.Id;
            }
        }
        public Location OriginLocation
        {
            get => _entity.OriginLocation;
            set
            {
                SetProperty(_entity.OriginLocation, value, _entity, (u, n) => u.OriginLocation = n);
                OriginLocationId = value?.Id;
                // OriginName starts from OriginLocation, so a view showing the origin must refresh
                // when it changes.
                OnPropertyChanged(nameof(OriginName));
            }
        }
        public Location DestinationLocation
        {
            get => _entity.DestinationLocation;
            set
            {
                SetProperty(_entity.DestinationLocation, value, _entity, (u, n) => u.DestinationLocation = n);
                // DestinationLocation is not part of OriginName, so no extra notice is raised
                // here.
                DestinationLocationId = value?.Id;
            }
        }
        public Lot Lot
        {
            get => _entity.Lot;
            set
            {
                // Lot feeds OriginName, so binding views must be told it changed.
                SetProperty(_entity.Lot, value, _entity, (u, n) => u.Lot = n);
                LotId = value?.Id;
                OnPropertyChanged(nameof(OriginName));
            }
        }
        public HandlingUnit DestinationHandlingUnit
        {
            get => _entity.DestinationHandlingUnit;
            set
            {
                SetProperty(_entity.DestinationHandlingUnit, value, _entity, (u, n) => u.DestinationHandlingUnit = n);
                DestinationHandlingUnitId = value?.Id;
            }
        }
        public HandlingUnit OriginHandlingUnit
        {
            get => _entity.OriginHandlingUnit;
            set
            {
                SetProperty(_entity.OriginHandlingUnit, value, _entity, (u, n) => u.OriginHandlingUnit = n);
                OriginHandlingUnitId = value?.Id;
                OnPropertyChanged(nameof(OriginName));
            }
        }
        public UOM UOM
        {
            get => _entity.UOM;
            set
            {
                SetProperty(_entity.UOM, value, _entity, (u, n) => u.UOM = n);
                UOMId = value?.Id;
                OnPropertyChanged(nameof(OriginName));
            }
        }
        //Use to present the origin inside allocation warehouse view
        public string OriginName
        {
            get
            {
                // Without an origin location the result is empty, even when a lot or handling unit
                // is set.
                if (OriginLocation == null)
                {
                    return string.Empty;
                }
                var names = new List<string> { OriginLocation.Name };
                if (Lot != null)
                {
                    names.Add(Lot.Code);
                }
                if (OriginHandlingUnit != null)
                {
                    names.Add(OriginHandlingUnit.LabelCode);
                }
                // For example, location "A1" with lot "L5" and no origin handling unit gives "A1 -
                // L5".
                return string.Join(" - ", names);
            }
        }

        #endregion
    }
}
