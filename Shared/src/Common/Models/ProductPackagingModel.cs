/*
 * Wraps a ProductPackaging entity for binding, passing property reads and writes through to the
 * entity, and exposes its lines as an observable collection of line models. The constructor
 * ensures the entity has a line list before SyncCollection links that list with
 * ProductPackagingLines. ProductId is written only through the Product setter.
 */
using System.Collections.ObjectModel;
using Shared.Data.Entities;

namespace Shared.Common.Models;


public class ProductPackagingModel : BaseEntityModel<ProductPackaging, ProductPackagingModel>, 
    IFactory<ProductPackaging, ProductPackagingModel>
{
    public ProductPackagingModel()
        : this(new ProductPackaging())
    {

    }

    /// <summary>
    /// Field initialisers run before the constructor body, so this collection already exists when
    /// SyncCollection receives it.
    /// </summary>
    public ObservableCollection<ProductPackagingLineModel> ProductPackagingLines { get; } = new();
    public ProductPackagingModel(ProductPackaging productPackaging)
           : base(productPackaging)
    {
        // A null line list on the entity is replaced with an empty one, so SyncCollection never
        // receives null.
        productPackaging.ProductPackagingLines ??= new List<ProductPackagingLine>();
        SyncCollection(productPackaging.ProductPackagingLines, ProductPackagingLines);
    }

    public static ProductPackagingModel New(ProductPackaging e)
        => new(e);

    public Guid? Id => _entity.Id;

    public Guid? ProductId
    {
        get => _entity.ProductId;
        // Private so the id cannot drift from the Product navigation property.
        private set => SetProperty(_entity.ProductId, value, _entity, (u, n) => u.ProductId = n);
    }

    public string? Name
    {
        get => _entity.Name;
        set => SetProperty(_entity.Name, value, _entity, (u, n) => u.Name = n);
    }

    public decimal Quantity
    {
        get => _entity.Quantity;
        set => SetProperty(_entity.Quantity, value, _entity, (u, n) => u.Quantity = n);
    }

    public string? GTIN
    {
        get => _entity.GTIN;
        set => SetProperty(_entity.GTIN, value, _entity, (u, n) => u.GTIN = n);
    }

    public string? AltReference
    {
        get => _entity.AltReference;
        set => SetProperty(_entity.AltReference, value, _entity, (u, n) => u.AltReference = n);
    }

    public Product? Product
    {
        get => _entity.Product;
        set
        {
            SetProperty(_entity.Product, value, _entity, (u, n) => u.Product = n);
            // Keeps ProductId in step with Product, and null clears it.
            ProductId = value?.Id;
        }
    }
}
