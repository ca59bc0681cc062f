/*
 * Wraps a Supplier entity as a bindable model whose scalar properties read from the entity and
 * write back to it through SetProperty, so the entity stays the only store of each value. Laying
 * houses are synced through the base class's SyncCollection. Product types are copied into an
 * ObservableCollection, and a CollectionChanged handler then mirrors each later change onto the
 * entity's own list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using CommunityToolkit.Mvvm.ComponentModel;
using Shared.Data.Entities;

namespace Shared.Common.Models;

public class SupplierModel : BaseEntityModel<Supplier, SupplierModel>, IFactory<Supplier, SupplierModel>
{
    /// <summary>
    /// Builds a fresh empty Supplier so the model always has an entity to read and write.
    /// </summary>
    public SupplierModel() : this(new Supplier()) { }

    public ObservableCollection<SupplierLayingHouseModel> SupplierLayingHouses { get; } = new();
    public ObservableCollection<SupplierProductType> SupplierProductTypes { get; } = new();

    public SupplierModel(Supplier supplier) : base(supplier)
    {
        // A null list is replaced first, so SyncCollection gets a real list and the entity keeps
        // that same list.
        supplier.SupplierLayingHouses ??= new List<SupplierLayingHouse>();
        SyncCollection(
            supplier.SupplierLayingHouses,
            SupplierLayingHouses,
            null,
            null
        );
        
        SupplierProductTypes.Clear();
        foreach (var spt in _entity.SupplierProductTypes ?? new List<SupplierProductType>())
        {
            SupplierProductTypes.Add(spt);
        }

        // Subscribing only after the copy matters: if the handler ran during the fill, each Add
        // would append the item to the entity's list a second time.
        SupplierProductTypes.CollectionChanged += SupplierProductTypes_CollectionChanged;
    }

    public static SupplierModel New(Supplier e) => new(e);

    /// <summary>
    /// Applies each change to the entity's list. A Replace carries both NewItems and OldItems, so
    /// it adds the new item and removes the old one.
    /// </summary>
    private void SupplierProductTypes_CollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        // The constructor reads a null list as empty without assigning it, so the entity may still
        // hold null at the first change.
        if (_entity.SupplierProductTypes == null)
        {
            _entity.SupplierProductTypes = new List<SupplierProductType>();
        }

        // A Clear on the collection raises a Reset event with no NewItems or OldItems. The entity's
        // list is then rebuilt from the collection so the two match.
        if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Reset)
        {
            _entity.SupplierProductTypes.Clear();
            foreach (var item in SupplierProductTypes)
            {
                _entity.SupplierProductTypes.Add(item);
            }
        }

        // Added items are appended to the end of the entity's list whatever index they took in the
        // collection. For a Replace of X by Y, the list gains Y at its end and then loses X.
        if (e.NewItems != null)
        {
            foreach (var item in e.NewItems.OfType<SupplierProductType>())
            {
                _entity.SupplierProductTypes.Add(item);
            }
        }

        if (e.OldItems != null)
        {
            foreach (var item in e.OldItems.OfType<SupplierProductType>())
            {
                _entity.SupplierProductTypes.Remove(item);
            }
        }
    }

    public Guid? Id => _entity.Id;

    public string Code
    {
        get => _entity.Code;
        // Each setter passes the entity's current value and a lambda that writes the new value, so
        // the model keeps no copy of its own.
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

    /// <summary>
    /// Has no setter; CountryId changes only through the Country setter.
    /// </summary>
    public Guid? CountryId => _entity.CountryId;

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

    public Country Country
    {
        get => _entity.Country;
        set
        {
            // Both calls report under the Country name, and setting null also clears CountryId.
            SetProperty(_entity.Country, value, _entity, (u, n) => u.Country = n, nameof(Country));
            SetProperty(_entity.CountryId, value?.Id, _entity, (u, n) => u.CountryId = n, nameof(Country));
        }
    }
}
