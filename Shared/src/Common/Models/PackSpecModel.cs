/*
 * Wraps a PackSpec entity and exposes its levels and products as observable collections of child
 * models. The constructor fills both collections from the entity and numbers the levels. Only then
 * does it subscribe to their change events, so the initial fill is not copied back into the
 * entity. After that, edits to PackSpecLevels are mirrored into the entity's level list. Any
 * change to either collection renumbers the levels from 1 to n and links each to the one before
 * it.
 */
using Shared.Data.Entities;
using Shared.Common.Models;
using System.Collections.ObjectModel;
using System;
using System.Linq;
using System.Collections.Specialized;
using System.Collections.Generic;

namespace Shared.Common.Models
{
    public class PackSpecModel : 
        BaseEntityModel<PackSpec, PackSpecModel>, IFactory<PackSpec, PackSpecModel> {

        /// <summary>
        /// The getter is the only accessor, so the instance subscribed in the constructor stays the
        /// one in use, and edits must go through the collection itself.
        /// </summary>
        public ObservableCollection<PackSpecLevelModel> PackSpecLevels { get; } = new();
        public ObservableCollection<PackSpecProductModel> PackSpecProducts { get; } = new();

        public static PackSpecModel New(PackSpec e)
            => new(e);

        public PackSpecModel() : this(new PackSpec()) {
        }

        public PackSpecModel(PackSpec packSpec) : base(packSpec) {
            PackSpecLevels.Clear();
            // A null entity list is treated as empty, and each level entity is wrapped in a new
            // PackSpecLevelModel.
            foreach (var level in _entity.PackSpecLevels ?? new List<PackSpecLevel>()) {
                PackSpecLevels.Add(new PackSpecLevelModel(level));
            }

            // Ensures the entity has a product list before it is handed to SyncCollection.
            packSpec.PackSpecProducts ??= new();
            this.SyncCollection<PackSpecProduct, PackSpecProductModel>(
                packSpec.PackSpecProducts,
                PackSpecProducts,
                null,
                null
                );

            RenumberLevels();
            PackSpecLevels.CollectionChanged += PackSpecLevels_CollectionChanged;
            PackSpecProducts.CollectionChanged += PackSpecProducts_CollectionChanged;
        }

        private void PackSpecLevels_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e) {
            if (_entity.PackSpecLevels == null) {
                _entity.PackSpecLevels = new List<PackSpecLevel>();
            }
            // Reset carries no item lists, so the entity list is rebuilt from the collection's
            // current contents.
            if (e.Action == NotifyCollectionChangedAction.Reset) {
                _entity.PackSpecLevels.Clear();
                foreach (var level in PackSpecLevels) {
                    _entity.PackSpecLevels.Add(level.GetEntity());
                }
            }
            // Add, Remove and Replace are handled through the item lists. Replace supplies both,
            // so its new entity is added and the old one removed.
            if (e.NewItems != null) {
                foreach (PackSpecLevelModel added in e.NewItems) {
                    _entity.PackSpecLevels.Add(added.GetEntity());
                }
            }
            if (e.OldItems != null) {
                foreach (PackSpecLevelModel removed in e.OldItems) {
                    _entity.PackSpecLevels.Remove(removed.GetEntity());
                }
            }
            RenumberLevels();
        }

        /// <summary>
        /// Product changes do not touch the entity here; they only trigger renumbering.
        /// </summary>
        private void PackSpecProducts_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e) {

            RenumberLevels();
        }

        // Readonly access to properties from contained entity
        public Guid? Id => _entity.Id; 
        public string Code {
            get => _entity.Code;
            set => SetProperty(_entity.Code,
                    value,
                    _entity,
                    (u, n) => u.Code = n);
        }
        public string Name {
            get => _entity.Name;
            set => SetProperty(_entity.Name,
                    value,
                    _entity,
                    (u, n) => u.Name = n);
        }

        public bool Active {
            get => _entity.Active;
            set => SetProperty(_entity.Active,
                    value,
                    _entity,
                    (u, n) => u.Active = n);
        }

        /// <summary>
        /// The private setter means the id changes only by assigning HandlingUnitType.
        /// </summary>
        public Guid? HandlingUnitTypeId {
            get => _entity.HandlingUnitTypeId;
            private set => SetProperty(_entity.HandlingUnitTypeId,
                    value,
                    _entity,
                    (u, n) => u.HandlingUnitTypeId = n);
        }

        #region Nav Properties
        public HandlingUnitType HandlingUnitType {
            get => _entity.HandlingUnitType;
            set { 
                SetProperty(_entity.HandlingUnitType, 
                            value, 
                            _entity, 
                            (u, n) => u.HandlingUnitType = n);
                // Runs even when SetProperty reports no change; a null type clears the id.
                HandlingUnitTypeId = value?.Id; // FK
            }
        }
        #endregion

        /// <summary>
        /// Sorts by the current LevelNumber, then rewrites the numbers as 1..n and chains each
        /// level to its predecessor, leaving the collection's own order unchanged. Example: levels
        /// numbered 3, 1, 1 sort as 1, 1, 3, since OrderBy keeps ties in collection order. They
        /// become 1, 2, 3, and the first has no previous level.
        /// </summary>
        private void RenumberLevels()
        {
            // Sort levels
            var sorted = PackSpecLevels.OrderBy(x => x.LevelNumber).ToList();
            PackSpecLevelModel? last = null;
            foreach(var level in sorted)
            {
                if (last == null)
                {
                    level.LevelNumber = 1;
                    level.PreviousPackSpecLevel = null;
                }
                else
                {
                    // Uses the number just assigned to last, so the numbering has no gaps whatever
                    // the old values were.
                    level.LevelNumber = last.LevelNumber + 1;
                    level.PreviousPackSpecLevel = last;
                }
                last = level;
            }
        }
    }
}
