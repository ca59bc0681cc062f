/*
 * Wraps an Address entity as an editable model: each property reads straight from the wrapped
 * entity, and each setter passes the old value, the new value and a lambda that writes the entity
 * to the base SetProperty under the property's name. Country and CountryId are kept in step.
 */
using Shared.Data.Entities;

namespace Shared.Common.Models;

public sealed class AddressModel : BaseEntityModel<Address, AddressModel>, IFactory<Address, AddressModel>
{
    /// <summary>
    /// Starts from a new, empty Address.
    /// </summary>
    public AddressModel()
        : this(new())
    {
    }

    public AddressModel(Address address)
        : base(address)
    {
    }

    /// <summary>
    /// Static factory required by IFactory; wraps the given entity without copying it.
    /// </summary>
    public static AddressModel New(Address e) => new AddressModel(e);

    // Read-only passthrough for Id
    public Guid? Id => _entity.Id;

    // Editable flattened properties with change notification
    public string Street
    {
        get => _entity.Street;
        set => SetProperty(_entity.Street, value, _entity, (u, n) => u.Street = n, nameof(Street));
    }

    public string? Street2
    {
        get => _entity.Street2;
        set => SetProperty(_entity.Street2, value, _entity, (u, n) => u.Street2 = n, nameof(Street2));
    }

    public string City
    {
        get => _entity.City;
        set => SetProperty(_entity.City, value, _entity, (u, n) => u.City = n, nameof(City));
    }

    public string PostalCode
    {
        get => _entity.PostalCode;
        set => SetProperty(_entity.PostalCode, value, _entity, (u, n) => u.PostalCode = n, nameof(PostalCode));
    }

    public Guid? CountryId
    {
        get => _entity.CountryId;
        private set => SetProperty(_entity.CountryId, value, _entity, (u, n) => u.CountryId = n, nameof(CountryId));
    }

    public Country Country
    {
        get => _entity.Country;
        set
        {
            SetProperty(_entity.Country, value, _entity, (u, n) => u.Country = n, nameof(Country));
            // CountryId has a private setter, so it changes only here; a null country clears it.
            CountryId = value?.Id;
        }
    }
}
