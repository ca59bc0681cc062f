/*
 * Wraps a ProductPackagingLine entity for binding: each property reads straight from the entity
 * and writes through SetProperty. The foreign-key ids have private setters and change only when
 * the matching navigation property is assigned, so each id stays paired with its object. Assigning
 * Product cascades into UOM, which in turn sets UOMId.
 */
using Shared.Data.Entities;

namespace Shared.Common.Models;


public class ProductPackagingLineModel : BaseEntityModel<ProductPackagingLine,ProductPackagingLineModel>, 
    IFactory<ProductPackagingLine, ProductPackagingLineModel>
{
    /// <summary>
    /// Chains to the entity constructor with a new, empty ProductPackagingLine.
    /// </summary>
    public ProductPackagingLineModel()
        : this(new ProductPackagingLine())
    {

    }

    public ProductPackagingLineModel(ProductPackagingLine productPackagingLine)
           : base(productPackagingLine)
    {
    }

    /// <summary>
    /// Static factory matching IFactory, wrapping the given entity.
    /// </summary>
    public static ProductPackagingLineModel New(ProductPackagingLine e)
        => new (e);

    public Guid? Id => _entity.Id;

    public Guid? ProductPackagingId
    {
        get => _entity.ProductPackagingId;
        // Only the ProductPackaging setter writes this id.
        private set => SetProperty(_entity.ProductPackagingId, value, _entity, (u, n) => u.ProductPackagingId = n);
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

    public decimal Quantity
    {
        get => _entity.Quantity;
        set => SetProperty(_entity.Quantity, value, _entity, (u, n) => u.Quantity = n);
    }

    public Guid? UOMId
    {
        get => _entity.UOMId;
        private set => SetProperty(_entity.UOMId, value, _entity, (u, n) => u.UOMId = n);
    }

    public ProductPackaging? ProductPackaging
    {
        get => _entity.ProductPackaging;
        set
        {
            SetProperty(_entity.ProductPackaging, value, _entity, (u, n) => u.ProductPackaging = n);
            // A null packaging clears the id as well.
            ProductPackagingId = value?.Id;
        }
    }

    public Product? Product
    {
        get => _entity.Product;
        set
        {
            SetProperty(_entity.Product, value, _entity, (u, n) => u.Product = n);
            ProductId = value?.Id;
            // Copies the product's unit of measure. For example, a product whose UOM is U sets
            // Product, ProductId, UOM and UOMId (to U.Id), while null clears all four. Assigning
            // UOM afterwards overrides this default.
            UOM = value?.UOM;
        }
    }

    public UOM? UOM
    {
        get => _entity.UOM;
        set
        {
            SetProperty(_entity.UOM, value, _entity, (u, n) => u.UOM = n);
            UOMId = value?.Id;
        }
    }
}
