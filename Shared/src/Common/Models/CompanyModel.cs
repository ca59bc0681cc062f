/*
 * Wraps a Company entity as a bindable model: each property getter reads straight from the wrapped
 * entity, and each setter passes the old value, the new value, the entity and a write lambda to
 * the base SetProperty, so the model keeps no copy of the data. The static New and the
 * parameterless constructor build a model from an existing entity or from a new, empty one.
 * CountryId has a private setter and changes only through the Country setter, which keeps the two
 * in step.
 */
using Shared.Data.Entities;

namespace Shared.Common.Models;

public sealed class CompanyModel(Company company) : BaseEntityModel<Company, CompanyModel>(company), IFactory<Company, CompanyModel>
{
    public CompanyModel() : this(new Company())
    {
    }

    public static CompanyModel New(Company e) => new(e);

    public Guid? Id => _entity.Id;

    public string VatNumber
    {
        get => _entity.VatNumber;
        set => SetProperty(_entity.VatNumber, value, _entity, (u, n) => u.VatNumber = n);
    }

    public string Name
    {
        get => _entity.Name;
        set => SetProperty(_entity.Name, value, _entity, (u, n) => u.Name = n);
    }

    public string Address
    {
        get => _entity.Address;
        set => SetProperty(_entity.Address, value, _entity, (u, n) => u.Address = n);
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

    public string Phone
    {
        get => _entity.Phone;
        set => SetProperty(_entity.Phone, value, _entity, (u, n) => u.Phone = n);
    }

    public string GS1Prefix
    {
        get => _entity.GS1Prefix;
        set => SetProperty(_entity.GS1Prefix, value, _entity, (u, n) => u.GS1Prefix = n);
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
            // A null Country also clears CountryId, and a Country whose Id is null leaves
            // CountryId null.
            CountryId = value?.Id;
        }
    }
}
