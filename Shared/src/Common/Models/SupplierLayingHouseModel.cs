/*
 * Wraps a SupplierLayingHouse entity for binding. EggProducerCode is edited directly, while
 * SupplierId is set only by assigning Supplier, so the two stay consistent.
 */
using Shared.Data.Entities;

namespace Shared.Common.Models;


public class SupplierLayingHouseModel : BaseEntityModel<SupplierLayingHouse,SupplierLayingHouseModel>, 
    IFactory<SupplierLayingHouse, SupplierLayingHouseModel>
{
    /// <summary>
    /// Chains to the entity constructor with a new SupplierLayingHouse.
    /// </summary>
    public SupplierLayingHouseModel()
        : this(new SupplierLayingHouse())
    {

    }

    public SupplierLayingHouseModel(SupplierLayingHouse supplierLayingHouse)
           : base(supplierLayingHouse)
    {
    }

    public static SupplierLayingHouseModel New(SupplierLayingHouse e)
        => new (e);

    public Guid? Id => _entity.Id;

    public Guid? SupplierId
    {
        get => _entity.SupplierId;
        // Private so the id cannot drift from the Supplier navigation property.
        private set => SetProperty(_entity.SupplierId, value, _entity, (u, n) => u.SupplierId = n);
    }

    public string? EggProducerCode
    {
        get => _entity.EggProducerCode;
        set => SetProperty(_entity.EggProducerCode, value, _entity, (u, n) => u.EggProducerCode = n);
    }

    public Supplier? Supplier
    {
        get => _entity.Supplier;
        set
        {
            SetProperty(_entity.Supplier, value, _entity, (u, n) => u.Supplier = n);
            // A null supplier leaves SupplierId null too.
            SupplierId = value?.Id;
        }
    }
}
