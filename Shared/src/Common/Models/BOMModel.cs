/*
 * Wraps a BOM record together with an observable list of line models that is kept in step with the
 * record's Lines collection. Adding or removing line models therefore also changes the record and
 * marks the BOM as changed.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Shared.Data.Entities;
using System.Collections.ObjectModel;

namespace Shared.Common.Models
{ 
    public class BOMModel : BaseEntityModel<BOM, BOMModel>, IFactory<BOM, BOMModel>
    {
        public static BOMModel New(BOM e) { return new BOMModel(e); }

        public BOMModel() : this(new BOM()) {}

        public ObservableCollection<BOMLineModel> Lines { get; } = [];

        public BOMModel(BOM bom) : base(bom)
        {
            // A null Lines list is replaced with an empty one first, because SyncCollection
            // enumerates it and later adds to it; bom and _entity are the same object here.
            _entity.Lines ??= [];
            SyncCollection(bom.Lines, Lines);
        }

        public Guid? Id => _entity.Id;

        public string Name
        { 
            get => _entity.Name;
            set => SetProperty(_entity.Name, value, _entity, (u, n) => u.Name = n);
        }

        public int FreshEggQuantity
        {
            get => _entity.FreshEggQuantity;
            set => SetProperty(_entity.FreshEggQuantity, value, _entity, (u, n) => u.FreshEggQuantity = n);
        }

        public int BaseQuantity
        {
            get => _entity.BaseQuantity;
            set => SetProperty(_entity.BaseQuantity, value, _entity, (u, n) => u.BaseQuantity = n);
        }

        public Guid? ActivityStatusId
        {
            get => _entity.ActivityStatusId;
            private set => SetProperty(_entity.ActivityStatusId, value, _entity, (u, n) => u.ActivityStatusId = n);
        }

        public Guid? ProductId => _entity.ProductId;

        public ActivityStatus? ActivityStatus 
        {
            get => _entity.ActivityStatus;
            // ActivityStatusId is rewritten only when the status object actually changed, and it
            // then takes the new status's Id, or null when the status is cleared.
            set => _ = SetProperty(_entity.ActivityStatus, value, _entity, (u, n) => u.ActivityStatus = n) &&
                ActivityStatusId != (ActivityStatusId = value?.Id);
        }

    }
}
