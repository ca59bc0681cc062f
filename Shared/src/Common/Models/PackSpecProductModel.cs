/*
 * Wraps a PackSpecProduct entity for binding, reading each property straight from the entity and
 * writing through SetProperty, so changes land on the entity and raise notification. Each
 * foreign-key id has a private setter and is updated by the setter of its navigation property.
 * Assigning PackSpec, Product or either unit therefore also sets or clears the matching id.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Shared.Data.Entities;
using System;
using System.Linq;

namespace Shared.Common.Models
{
    public class PackSpecProductModel : 
        BaseEntityModel<PackSpecProduct, PackSpecProductModel>,
        IFactory<PackSpecProduct, PackSpecProductModel> {

        public static PackSpecProductModel New(PackSpecProduct e)
            => new(e);

        /// <summary>
        /// Wraps a fresh entity. Unlike the material model, there is no parent argument or check
        /// here.
        /// </summary>
        public PackSpecProductModel() : this(new PackSpecProduct()) {
        }

        public PackSpecProductModel(PackSpecProduct packSpecProduct) : base(packSpecProduct) {
        }

        // Readonly access to properties from contained entity
        public Guid? Id => _entity.Id;
        public string Name {
            get => _entity.Name;
            set => SetProperty(_entity.Name,
                    value,
                    _entity,
                    (u, n) => u.Name = n);
        }
        
        /// <summary>
        /// Private, so the id changes only with PackSpec; the same holds for the other id
        /// properties below.
        /// </summary>
        public Guid? PackSpecId {
            get => _entity.PackSpecId;
            private set => SetProperty(_entity.PackSpecId,
                    value,
                    _entity,
                    (u, n) => u.PackSpecId = n);
        }

        public Guid? ProductId {
            get => _entity.ProductId;
            private set => SetProperty(_entity.ProductId,
                    value,
                    _entity,
                    (u, n) => u.ProductId = n);
        }

        /// <summary>
        /// Quantity and TotalQuantity are stored independently, and nothing here derives one from
        /// the other.
        /// </summary>
        public decimal Quantity {
            get => _entity.Quantity;
            set => SetProperty(_entity.Quantity,
                    value,
                    _entity,
                    (u, n) => u.Quantity = n);
        }
        public decimal TotalQuantity {
            get => _entity.TotalQuantity;
            set => SetProperty(_entity.TotalQuantity,
                    value,
                    _entity,
                    (u, n) => u.TotalQuantity = n);
        }

        public Guid? QuantityUOMId {
            get => _entity.QuantityUOMId;
            private set => SetProperty(_entity.QuantityUOMId,
                    value,
                    _entity,
                    (u, n) => u.QuantityUOMId = n);
        }

        public Guid? TotalQuantityUOMId {
            get => _entity.TotalQuantityUOMId;
            private set => SetProperty(_entity.TotalQuantityUOMId,
                    value,
                    _entity,
                    (u, n) => u.TotalQuantityUOMId = n);
        }

        #region Nav Properties
        public PackSpec? PackSpec
        {
            get => _entity.PackSpec;
            set
            {
                // Only this entity's PackSpec and PackSpecId change. The FK line runs whatever
                // SetProperty returns, so assigning null clears the id.
                SetProperty(_entity.PackSpec,
                    value,
                    _entity,
                    (u, n) => u.PackSpec = n);
                PackSpecId = value?.Id; // FK
            }
        }
        public Product? Product {
            get => _entity.Product;
            set {
                SetProperty(_entity.Product, 
                            value, 
                            _entity, 
                            (u, n) => u.Product = n);
                ProductId = value?.Id; // FK
            }
        }
        public UOM? QuantityUOM
        {
            get => _entity.QuantityUOM;
            set
            {
                // Quantity and total quantity each carry their own unit, set through separate
                // navigation properties.
                SetProperty(_entity.QuantityUOM,
                            value,
                            _entity,
                            (u, n) => u.QuantityUOM = n);
                QuantityUOMId = value?.Id; // FK
            }
        }
        public UOM? TotalQuantityUOM {
            get => _entity.TotalQuantityUOM; 
            set {
                SetProperty(_entity.TotalQuantityUOM,
                            value,
                            _entity,
                            (u, n) => u.TotalQuantityUOM = n);
                // The id is set after the unit, so it reflects the unit just stored, or becomes
                // null with it.
                TotalQuantityUOMId = value?.Id; // FK
            }
        }
        #endregion
    }
}
