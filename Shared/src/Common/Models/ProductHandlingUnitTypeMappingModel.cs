/*
 * Wraps a ProductHandlingUnitTypeMapping entity. Reads come straight from the entity, and writes
 * go through the base SetProperty with a lambda that sets the entity field. Assigning a navigation
 * object also rewrites its matching foreign-key id, so the two stay paired.
 */
using Shared.Data.Entities;

namespace Shared.Common.Models;

public class ProductHandlingUnitTypeMappingModel(ProductHandlingUnitTypeMapping productHandlingUnitTypeMapping)
    : BaseEntityModel<ProductHandlingUnitTypeMapping, ProductHandlingUnitTypeMappingModel>(
        productHandlingUnitTypeMapping), IFactory<ProductHandlingUnitTypeMapping, ProductHandlingUnitTypeMappingModel>
{
    /// <summary>
    /// The parameterless form wraps a new empty entity, so every property starts at that entity's
    /// defaults.
    /// </summary>
    public ProductHandlingUnitTypeMappingModel() : this(new ProductHandlingUnitTypeMapping()) { }

    public static ProductHandlingUnitTypeMappingModel New(ProductHandlingUnitTypeMapping e) => new(e);

    public Guid? Id => _entity.Id;
    /// <summary>
    /// The id setters are private, so the ids change only through the navigation setters below.
    /// </summary>
    public Guid? HandlingUnitTypeId { get => _entity.HandlingUnitTypeId; private set => SetProperty(_entity.HandlingUnitTypeId, value, _entity, (u, n) => u.HandlingUnitTypeId = n); }
    public Guid? ProductId { get => _entity.ProductId; private set => SetProperty(_entity.ProductId, value, _entity, (u, n) => u.ProductId = n); }
    public Guid? UOMId { get => _entity.UOMId; private set => SetProperty(_entity.UOMId, value, _entity, (u, n) => u.UOMId = n); }
    public Decimal Quantity { get => _entity.Quantity; set => SetProperty(_entity.Quantity, value, _entity, (u, n) => u.Quantity = n); }
    /// <summary>
    /// Assigning null also sets ProductId to null, because value?.Id yields null.
    /// </summary>
    public Product Product { get => _entity.Product; set { SetProperty(_entity.Product, value, _entity, (u, n) => u.Product = n); ProductId = value?.Id; } }
    public HandlingUnitType HandlingUnitType { get => _entity.HandlingUnitType; set { SetProperty(_entity.HandlingUnitType, value, _entity, (u, n) => u.HandlingUnitType = n); HandlingUnitTypeId = value?.Id; } }
    public UOM UOM { get => _entity.UOM; set { SetProperty(_entity.UOM, value, _entity, (u, n) => u.UOM = n); UOMId = value?.Id; } }
}
