/*
 * Wraps a Customer entity and exposes its addresses as CustomerAddressModel items. The constructor
 * first makes sure the entity has an address list with a fiscal address in it. It then wires a
 * DynamicData view of the shipping addresses, and only then fills CustomerAddresses from the
 * entity's list. FiscalAddress and ShippingAddresses are both derived from CustomerAddresses, so
 * they follow whatever that collection holds.
 */
using System.Collections.ObjectModel;
using DynamicData;
using DynamicData.Binding;
using Shared.Data.Entities;
using Shared.Data.Enums;

namespace Shared.Common.Models;

public sealed class CustomerModel : BaseEntityModel<Customer, CustomerModel>, IFactory<Customer, CustomerModel>
{
    /// <summary>
    /// Assigned by Bind in the constructor and returned by ShippingAddresses; it holds only those
    /// items of CustomerAddresses whose type is Shipping.
    /// </summary>
    private ReadOnlyObservableCollection<CustomerAddressModel> _shippingAddresses;

    public CustomerModel() : this(new Customer())
    {
    }

    public ObservableCollection<CustomerAddressModel> CustomerAddresses { get; } = [];

    public CustomerModel(Customer customer) : base(customer)
    {
        // Changes the entity that was passed in. A null address list is replaced by an empty one,
        // and if the list has no fiscal address, one is added, so the caller's entity changes too.
        customer.CustomerAddresses ??= [];
        var fiscalAddress = customer.CustomerAddresses.FirstOrDefault(ca => ca.CustomerAddressTypeCode == CustomerAddressTypeCode.Fiscal);
        if(fiscalAddress is null)
        {
            // The new fiscal address takes the customer's Country. For example, a customer with
            // two Shipping addresses ends up with three addresses, one of them Fiscal.
            fiscalAddress= new CustomerAddress
            {
                Country = customer.Country,
                CustomerAddressTypeCode = CustomerAddressTypeCode.Fiscal,
            };
            customer.CustomerAddresses.Add(fiscalAddress);
        }

        // The change set is refreshed on CustomerAddressTypeCode, so when an address's type changes it
        // is re-filtered. Because of this, an address switched to or from Shipping moves into or
        // out of ShippingAddresses. The subscription is never disposed and lives as long as this
        // model.
        CustomerAddresses
            .ToObservableChangeSet()
            .AutoRefresh(t => t.CustomerAddressTypeCode)
            .Filter(a => a.CustomerAddressTypeCode == CustomerAddressTypeCode.Shipping)
            .Bind(out _shippingAddresses)
            .Subscribe();
        // Runs after the pipeline is set up and after the fiscal address has been added to the
        // entity's list, so the entity list it is given is already complete.
        this.SyncCollection(customer.CustomerAddresses, CustomerAddresses);
    }

    public static CustomerModel New(Customer e) => new(e);

    public Guid? Id => _entity.Id;

    public string Code
    {
        get => _entity.Code;
        set => SetProperty(_entity.Code, value, _entity, (u, n) => u.Code = n);
    }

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

    public string Mobile
    {
        get => _entity.Mobile;
        set => SetProperty(_entity.Mobile, value, _entity, (u, n) => u.Mobile = n);
    }

    public string Email
    {
        get => _entity.Email;
        set => SetProperty(_entity.Email, value, _entity, (u, n) => u.Email = n);
    }

    public string CAE
    {
        get => _entity.CAE;
        set => SetProperty(_entity.CAE, value, _entity, (u, n) => u.CAE = n);
    }

    public bool Active
    {
        get => _entity.Active;
        set => SetProperty(_entity.Active, value, _entity, (u, n) => u.Active = n);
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
            CountryId = value?.Id;
        }
    }


    /// <summary>
    /// First depends on the constructor's fiscal-address rule. If no item in CustomerAddresses
    /// still has the Fiscal type, for example after that address is retyped or removed, reading
    /// this throws InvalidOperationException. If several items are Fiscal, the first one is
    /// returned.
    /// </summary>
    public CustomerAddressModel FiscalAddress => CustomerAddresses.First(ca => ca.CustomerAddressTypeCode == CustomerAddressTypeCode.Fiscal);
    public ReadOnlyObservableCollection<CustomerAddressModel> ShippingAddresses => _shippingAddresses;
}
