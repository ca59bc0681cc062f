/*
 * Wraps a ProductSupplier entity, which ties a product to a supplier, with bindable properties
 * that read from and write to the entity. SupplierReference and GTIN can be edited freely. The two
 * ids have private setters and follow the Product and Supplier navigation setters.
 */
using Shared.Data.Entities;

namespace Shared.Common.Models;


public class ProductSupplierModel : BaseEntityModel<ProductSupplier,ProductSupplierModel>, 
    IFactory<ProductSupplier, ProductSupplierModel>
{
    /// <summary>
    /// Starts from a fresh, empty ProductSupplier entity.
    /// </summary>
    public ProductSupplierModel()
        : this(new ProductSupplier())
    {

    }

    public ProductSupplierModel(ProductSupplier productSupplier)
           : base(productSupplier)
    {
    }

    public static ProductSupplierModel New(ProductSupplier e)
        => new (e);

    public Guid? Id => _entity.Id;

    public Guid? ProductId
    {
        get => _entity.ProductId;
        private set => SetProperty(_entity.ProductId, value, _entity, (u, n) => u.ProductId = n);
    }

    public Guid? SupplierId
    {
        get => _entity.SupplierId;
        private set => SetProperty(_entity.SupplierId, value, _entity, (u, n) => u.SupplierId = n);
    }

    public string? SupplierReference
    {
        get => _entity.SupplierReference;
        set => SetProperty(_entity.SupplierReference, value, _entity, (u, n) => u.SupplierReference = n);
    }

    public string? GTIN
    {
        get => _entity.GTIN;
        set => SetProperty(_entity.GTIN, value, _entity, (u, n) => u.GTIN = n);
    }

    public Product? Product
    {
        get => _entity.Product;
        set
        {
            SetProperty(_entity.Product, value, _entity, (u, n) => u.Product = n);
            // Assigning null clears ProductId as well.
            ProductId = value?.Id;
        }
    }

    public Supplier? Supplier
    {
        get => _entity.Supplier;
        set
        {
            SetProperty(_entity.Supplier, value, _entity, (u, n) => u.Supplier = n);
            // The supplier is paired the same way: the id follows the object, and null clears it.
            SupplierId = value?.Id;
        }
    }
}
