/*
 * Wraps a PackSpecLevel entity for binding and exposes its materials as an observable collection
 * of PackSpecMaterialModel wrappers, each given a reference back to this level. The constructor
 * fills that collection from the entity's list and only then subscribes to its changes. After
 * that, adding or removing wrappers is mirrored into the entity's list through each wrapper's
 * GetEntity. Scalar properties read from the entity and write through SetProperty. Setting
 * PackSpec also updates PackSpecId.
 */
using System.Collections.ObjectModel;
using System;
using System.Linq;
using Shared.Data.Entities;
using System.Collections.Specialized;
using System.Collections.Generic;

namespace Shared.Common.Models
{
    public class PackSpecLevelModel : BaseEntityModel<PackSpecLevel, PackSpecLevelModel>, IFactory<PackSpecLevel, PackSpecLevelModel>
    {
        public ObservableCollection<PackSpecMaterialModel> PackSpecMaterials { get; } = new ObservableCollection<PackSpecMaterialModel>();
        public PackSpecLevelModel() : this(new PackSpecLevel()) { }
        public PackSpecLevelModel(PackSpecLevel packSpecLevel) : base(packSpecLevel)
        {
            var entity = packSpecLevel;
            // A null material list becomes empty, so the loop below and the change handler can
            // work on it without a null check.
            entity.PackSpecMaterials ??= new List<PackSpecMaterial>();
            PackSpecMaterials.Clear();
            foreach (var packSpecMaterial in packSpecLevel.PackSpecMaterials)
            {
                PackSpecMaterials.Add(new PackSpecMaterialModel(packSpecMaterial, this));
            }
            // The subscription comes after the fill loop so the initial wrappers are not added to
            // the entity's list a second time.
            PackSpecMaterials.CollectionChanged += PackSpecMaterials_CollectionChanged;
        }

        /// <summary>
        /// Each NewItems entry is appended to the entity list and each OldItems entry is removed
        /// from it. A Replace event carries both, so the new entity is added and the old one
        /// dropped.
        /// </summary>
        private void PackSpecMaterials_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            // Covers the case where the entity's list was set to null after construction.
            _entity.PackSpecMaterials ??= [];
            if (e.NewItems != null)
            {
                foreach (PackSpecMaterialModel packSpecMaterial in e.NewItems!)
                {
                    _entity.PackSpecMaterials.Add(packSpecMaterial.GetEntity());
                }
            }
            if (e.OldItems != null)
            {
                foreach (PackSpecMaterialModel packSpecMaterial in e.OldItems!)
                {
                    _entity.PackSpecMaterials.Remove(packSpecMaterial.GetEntity());
                }
            }
        }

        public static PackSpecLevelModel New(PackSpecLevel e)
        {
            return new PackSpecLevelModel(e);
        }
        public Guid? Id => _entity.Id;
        public Guid? PackSpecId
        {
            get => _entity.PackSpecId;
            private set => SetProperty(_entity.PackSpecId, value, _entity, (u, n) => u.PackSpecId = n);
        }
        public int LevelNumber
        {
            get => _entity.LevelNumber;
            set => SetProperty(_entity.LevelNumber, value, _entity, (u, n) => u.LevelNumber = n);
        }
        public PackSpec PackSpec
        {
            get => _entity.PackSpec;
            set
            {
                SetProperty(_entity.PackSpec, value, _entity, (u, n) => u.PackSpec = n);
                // Keeps the foreign key in step with the navigation object; a null PackSpec clears
                // PackSpecId.
                PackSpecId = value?.Id;
            }
        }

        /// <summary>
        /// Held only on the model and never written to the entity.
        /// </summary>
        public PackSpecLevelModel PreviousPackSpecLevel { get; set; }
        /// <summary>
        /// Takes the product of the first material in collection order, or null when there are no
        /// materials.
        /// </summary>
        public Product FirstProduct => PackSpecMaterials
            ?.FirstOrDefault()?.Product;

    }
}
