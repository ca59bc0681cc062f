/*
 * Wraps a BOMLine record for binding: each property reads from the record and writes back through
 * SetProperty, which raises PropertyChanged and so, through the base class, marks the model as
 * changed. The key setters are private, so the keys change only when Product or UOM is assigned.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Shared.Data.Entities;

namespace Shared.Common.Models
{ 
    public partial class BOMLineModel : BaseEntityModel<BOMLine, BOMLineModel>, IFactory<BOMLine, BOMLineModel>
    {
        public static BOMLineModel New(BOMLine e) { return new BOMLineModel(e); }

        public BOMLineModel() : this(new BOMLine()) { }

        public BOMLineModel(BOMLine bomLine) : base(bomLine) { }

        /// <summary>
        /// IsSelected and IsPhantom exist only on the model, but changing them still sets
        /// IsChanged, because the base override reacts to every property except IsChanged.
        /// </summary>
        [ObservableProperty]
        private bool isSelected;

        [ObservableProperty]
        private bool isPhantom;

        public Guid? Id => _entity.Id;

        public Guid? BOMId
        {
            get => _entity.BOMId;
            private set => SetProperty(_entity.BOMId, value, _entity, (u, n) => u.BOMId = n);
        }

        public int LineNumber
        {
            get => _entity.LineNumber;
            set => SetProperty(_entity.LineNumber, value, _entity, (u, n) => u.LineNumber = n);
        }

        public Guid? ProductId
        {
            get => _entity.ProductId;
            private set => SetProperty(_entity.ProductId, value, _entity, (u, n) => u.ProductId = n);
        }

        public decimal ProductQuantity
        {
            get => _entity.ProductQuantity;
            set => SetProperty(_entity.ProductQuantity, value, _entity, (u, n) => u.ProductQuantity = n);
        }

        public Guid? UOMId
        {
            get => _entity.UOMId;
            private set => SetProperty(_entity.UOMId, value, _entity, (u, n) => u.UOMId = n);
        }

        public Product? Product 
        {
            get => _entity.Product;
            // The chain stops at the first false step, so the key and UOM change only when the
            // product changed. UOM is copied only when the key differs, because the left side
            // reads the old ProductId before the assignment. Example: replacing a product with Id
            // A by one with Id B sets ProductId to B and UOM to B's UOM, while null clears both.
            set =>
                _ = SetProperty(_entity.Product, value, _entity, (u, n) => u.Product = n) &&
                ProductId != (ProductId = value?.Id) &&
                UOM != (UOM = value?.UOM);
        }

        public UOM? UOM
        {
            get => _entity.UOM;
            set => _ = SetProperty(_entity.UOM, value, _entity, (u, n) => u.UOM = n) &&
                UOMId != (UOMId = value?.Id);
        }
    }
}
