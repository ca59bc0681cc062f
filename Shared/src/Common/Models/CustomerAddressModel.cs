/*
 * Wraps a CustomerAddress entity for binding, using the same pattern of entity-backed getters and
 * SetProperty setters as the other models. Name is the only property whose getter does more than
 * read the entity: an address that is not Shipping shows a fixed default label when no name is
 * stored. Country and CountryId are kept in step through the Country setter, since CountryId
 * cannot be set from outside.
 */
using Shared.Data.Entities;
using Shared.Data.Enums;

namespace Shared.Common.Models;

public class CustomerAddressModel(CustomerAddress customerAddress) : BaseEntityModel<CustomerAddress, CustomerAddressModel>(customerAddress), IFactory<CustomerAddress, CustomerAddressModel>
{
    public CustomerAddressModel() : this(new CustomerAddress())
    {
    }

    public static CustomerAddressModel New(CustomerAddress e) => new(e);

    public Guid? Id => _entity.Id;

    public string Name
    {
        // Only the getter substitutes the label, and the setter stores the raw value, so the
        // entity keeps its blank name. For example, a Fiscal address with Name "  " reads as the
        // label, while a Shipping address with a null Name reads as null.
        get => CustomerAddressTypeCode == CustomerAddressTypeCode.Shipping ? _entity.Name : string.IsNullOrWhiteSpace(_entity.Name) ? "Morada Fiscal" : _entity.Name;
        set => SetProperty(_entity.Name, value, _entity, (u, n) => u.Name = n);
    }

    public CustomerAddressTypeCode CustomerAddressTypeCode
    {
        get => _entity.CustomerAddressTypeCode;
        set => SetProperty(_entity.CustomerAddressTypeCode, value, _entity, (u, n) => u.CustomerAddressTypeCode = n);
    }

    public string Address
    {
        get => _entity.Address;
        set => SetProperty(_entity.Address, value, _entity, (u, n) => u.Address = n);
    }

    public string Address2
    {
        get => _entity.Address2;
        set => SetProperty(_entity.Address2, value, _entity, (u, n) => u.Address2 = n);
    }

    public string City
    {
        get => _entity.City;
        set => SetProperty(_entity.City, value, _entity, (u, n) => u.City = n);
    }

    public string PostalCode
    {
        get => _entity.PostalCode;
        set => SetProperty(_entity.PostalCode, value, _entity, (u, n) => u.PostalCode = n);
    }

    public Guid? CountryId
    {
        get => _entity.CountryId;
        private set => SetProperty(_entity.CountryId, value, _entity, (u, n) => u.CountryId = n);
    }

    public string Gln
    {
        get => _entity.Gln;
        set => SetProperty(_entity.Gln, value, _entity, (u, n) => u.Gln = n);
    }

    public Country Country
    {
        get => _entity.Country;
        set
        {
            SetProperty(_entity.Country, value, _entity, (u, n) => u.Country = n, propertyName: nameof(Country));
            // A null Country clears CountryId as well.
            CountryId = value?.Id;
        }
    }
}
