/*
 * Wraps a PackSpecMaterial entity for binding: each property reads straight from the wrapped
 * entity and writes through SetProperty, which stores the value on the entity and raises change
 * notification. Foreign-key ids have private setters and are kept in step by the setter of the
 * matching navigation property, so outside code changes a link only by assigning the navigation
 * object. The owning level is held as a PackSpecLevelModel, and the constructor checks that it
 * matches the level the entity already points to before linking the two.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Shared.Data.Entities;
using System;
using System.Linq;

namespace Shared.Common.Models
{
    public class PackSpecMaterialModel : 
        BaseEntityModel<PackSpecMaterial, PackSpecMaterialModel>, 
        IFactory<PackSpecMaterial, PackSpecMaterialModel> {
        /// <summary>
        /// Parent level model. The constructor sets it directly when the entity already has a
        /// level; otherwise it is set only through the PackSpecLevel property, so the entity's
        /// level and FK follow it.
        /// </summary>
        private PackSpecLevelModel? _packSpecLevelModel;

        public static PackSpecMaterialModel New(PackSpecMaterial e)
            => new(e);

        public PackSpecMaterialModel() : this(new PackSpecMaterial(), null) {
        }

        /// <summary>
        /// The parameterless path passes a fresh entity and no parent, so neither check fires. A
        /// parent may be given for an entity that has no level yet; it is then attached through the
        /// PackSpecLevel setter.
        /// </summary>
        public PackSpecMaterialModel(PackSpecMaterial packSpecMaterial, PackSpecLevelModel? parentLevelModel = null)
            : base(packSpecMaterial) {
            if (packSpecMaterial.PackSpecLevel != null) {
                if (parentLevelModel == null) {
                    // An entity already linked to a level cannot be wrapped without the model of
                    // that level.
                    throw new ArgumentNullException(nameof(parentLevelModel), 
                        "Parent PackSpecLevelModel cannot be null when PackSpecMaterial has a PackSpecLevel.");
                }
                // Ids are compared rather than references, so a level model built from a different
                // instance of the same row is accepted.
                if (packSpecMaterial.PackSpecLevel.Id != parentLevelModel.Id) {
                    throw new ArgumentException(
                        "PackSpecMaterial's PackSpecLevel does not match the provided parent PackSpecLevelModel.",
                        nameof(parentLevelModel));
                }

                _packSpecLevelModel = parentLevelModel;
            }
            if (parentLevelModel != null) {
                // When the field was already set above, SetProperty sees the same reference and
                // returns false, so the entity is not rewritten. When the entity had no level,
                // this call writes the parent's entity and its Id into the entity.
                PackSpecLevel = parentLevelModel;
            }
        }

        // Readonly access to properties from contained entity
        public Guid? Id => _entity.Id;

        public Guid? PackSpecLevelId {
            get => _entity.PackSpecLevelId;
            private set => SetProperty(
                _entity.PackSpecLevelId, 
                value, 
                _entity,
                (u, n) => u.PackSpecLevelId = n);
        }

        public Guid? ProductId {
            get => _entity.ProductId;
            private set => SetProperty(
                _entity.ProductId, 
                value, 
                _entity,
                (u, n) => u.ProductId = n);
        }

        public decimal Quantity {
            get => _entity.Quantity;
            set => SetProperty(
                _entity.Quantity, 
                value, 
                _entity,
                (u, n) => u.Quantity = n);
        }

        public decimal QuantityPerLayer {
            get => _entity.QuantityPerLayer;
            set => SetProperty(
                _entity.QuantityPerLayer, 
                value, 
                _entity,
                (u, n) => u.QuantityPerLayer = n);
        }

        public Guid? UOMId {
            get => _entity.UOMId;
            private set => SetProperty(
                _entity.UOMId, 
                value, 
                _entity,
                (u, n) => u.UOMId = n);
        }

        public Guid? SeparatorProductId {
            get => _entity.SeparatorProductId;
            private set => SetProperty(
                _entity.SeparatorProductId, 
                value, 
                _entity,
                (u, n) => u.SeparatorProductId = n);
        }

        public decimal SeparatorQuantityPerLayer {
            get => _entity.SeparatorQuantityPerLayer;
            set => SetProperty(
                _entity.SeparatorQuantityPerLayer, 
                value, 
                _entity,
                    (u, n) => u.SeparatorQuantityPerLayer = n);
        }

        public Guid? SeparatorUOMId {
            get => _entity.SeparatorUOMId;
            private set => SetProperty(
                _entity.SeparatorUOMId, 
                value, 
                _entity,
                (u, n) => u.SeparatorUOMId = n);
        }

        /// <summary>
        /// Reads through the entity's level, not the model, and yields 0 when no level is attached.
        /// </summary>
        public int LevelNumber => _entity.PackSpecLevel?.LevelNumber ?? 0;

        #region Nav Properties

        // -- All private as they are automatically updated by their public complements --

        private PackSpecLevel? _packSpecLevel {
            get => _entity.PackSpecLevel;
            // Called only from PackSpecLevel's setter. The FK is updated even when SetProperty
            // reports no change, so assigning null clears both the level and PackSpecLevelId.
            set {
                SetProperty(_entity.PackSpecLevel,
                    value, 
                    _entity,
                    (u, n) => u.PackSpecLevel = n);
                PackSpecLevelId = value?.Id; // FK
            }
        }

        // -- Public Custom for BaseEntityModel Nav Properties --

        public PackSpecLevelModel? PackSpecLevel {
            get => _packSpecLevelModel;
            set {
                // The entity is written only when the model reference actually changes; assigning
                // the same model again leaves the entity untouched.
                if (SetProperty(ref _packSpecLevelModel, value)) {
                    _packSpecLevel = value?.GetEntity(); // Update inner entity
                }
            }
        }

        #endregion

        public Product? Product {
            get => _entity.Product;
            // The FK line runs whatever SetProperty returns, so the id and the object cannot drift
            // apart; a null product clears ProductId.
            set {
                SetProperty(_entity.Product, 
                    value, 
                    _entity,
                    (u, n) => u.Product = n);
                ProductId = value?.Id; // FK
            }
        }
        public UOM? UOM {
            get => _entity.UOM;
            set {
                SetProperty(_entity.UOM,
                    value, 
                    _entity,
                    (u, n) => u.UOM = n);
                UOMId = value?.Id; // FK
            }
        }
        /// <summary>
        /// The separator product and unit mirror Product and UOM with their own FK columns, and
        /// each pair is updated independently.
        /// </summary>
        public Product? SeparatorProduct {
            get => _entity.SeparatorProduct;
            set {
                SetProperty(_entity.SeparatorProduct, 
                    value, 
                    _entity,
                    (u, n) => u.SeparatorProduct = n);
                SeparatorProductId = value?.Id; // FK
            }
        }
        public UOM? SeparatorUOM {
            get => _entity.SeparatorUOM; 
            set {
                SetProperty(_entity.SeparatorUOM, 
                    value, 
                    _entity,
                    (u, n) => u.SeparatorUOM = n);
                SeparatorUOMId = value?.Id; // FK
            }
        }
    }
}
