/*
 * Builds a model tree over a Location entity and keeps the model collections and the entity
 * collections in step. The constructor wraps each existing child and terminal, recursing through
 * the whole subtree, and only then subscribes to CollectionChanged, so later adds and removes on
 * Children or Terminals are copied into the entity's lists. Scalar setters write through to the
 * entity with change notifications. ParentId, TypeId and CountryId are read-only and change only
 * through the Parent, Type and Country setters.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Shared.Data.Entities;
using System.Collections.ObjectModel;

namespace Shared.Common.Models;

public class LocationModel : ObservableValidator
{
    private readonly Location _location;

    public LocationModel() : this(new Location())
    {
    }

    /// <summary>
    /// Model views of the entity's Children and Terminals lists. After construction, change these
    /// rather than the entity lists, because only model-to-entity changes are mirrored.
    /// </summary>
    public ObservableCollection<LocationModel> Children { get; } = new();
    public ObservableCollection<TerminalModel> Terminals { get; } = new();

    public LocationModel(Location location)
    {
        _location = location;
        // The collections start empty from their initialisers, so this Clear finds nothing to
        // remove; it also runs before the subscription, so it reaches no handler.
        Children.Clear();
        // A null entity list is treated as empty here, but the entity is not given a list at this
        // point.
        foreach (var child in _location.Children ?? new())
        {
            // Each child model wraps the same child entity and builds its own children in turn, so
            // edits anywhere in the tree land in the entity graph.
            Children.Add(new LocationModel(child));
        }
        // Subscribed only after the initial fill; subscribing earlier would add every existing
        // child to the entity list a second time.
        Children.CollectionChanged += Children_CollectionChanged;

        Terminals.Clear();
        foreach (var terminal in _location.Terminals ?? new())
        {
            Terminals.Add(new TerminalModel(terminal));
        }
        Terminals.CollectionChanged += Terminals_CollectionChanged;
    }

    /// <summary>
    /// Creates the entity list on the first change if it is null. It appends the entity of each
    /// added model and removes the entity of each removed model. A Reset raised by Clear carries
    /// neither NewItems nor OldItems, so in that case the entity list is left as it is.
    /// </summary>
    private void Children_CollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        if (_location.Children == null)
        {
            _location.Children = new();
        }
        if (e.NewItems != null)
        {
            foreach (LocationModel newItem in e.NewItems)
            {
                // Always appends at the end, whatever index the model was inserted at, so after an
                // Insert the entity order can differ from the model order.
                _location.Children!.Add(newItem.GetLocation());
            }
        }
        if (e.OldItems != null)
        {
            foreach (LocationModel oldItem in e.OldItems)
            {
                // Remove matches by the Location's equality and drops only the first match.
                _location.Children!.Remove(oldItem.GetLocation());
            }
        }
    }

    /// <summary>
    /// Same mirroring as Children_CollectionChanged, applied to terminals and their wrapped
    /// terminal entities.
    /// </summary>
    private void Terminals_CollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        if (_location.Terminals == null)
        {
            _location.Terminals = new();
        }
        if (e.NewItems != null)
        {
            foreach (TerminalModel newItem in e.NewItems)
            {
                _location.Terminals!.Add(newItem.GetTerminal());
            }
        }
        if (e.OldItems != null)
        {
            foreach (TerminalModel oldItem in e.OldItems)
            {
                _location.Terminals!.Remove(oldItem.GetTerminal());
            }
        }
    }

    public Location GetLocation()
    {
        return _location;
    }

    public Guid? Id
    {
        get => (_location).Id;
    }

    public string Name
    {
        get => _location.Name;
        set => SetProperty(_location.Name, value, _location, (u, n) => { u.Name = n; });

    }

    public string Code
    {
        get => _location.Code;
        set => SetProperty(_location.Code, value, _location, (u, n) => { u.Code = n; });

    }

    /// <summary>
    /// Read-only here; only the Parent setter changes it.
    /// </summary>
    public Guid? ParentId
    {
        get => _location.ParentId;
    }

    public Guid? TypeId
    {
        get => _location.TypeId;
    }

    public bool Active
    {
        get => _location.Active;
        set => SetProperty(_location.Active, value, _location, (u, n) => { u.Active = n; });

    }

    public bool CanReceiveEggs
    {
        get => _location.CanReceiveEggs;
        set => SetProperty(_location.CanReceiveEggs, value, _location, (u, n) => { u.CanReceiveEggs = n; });

    }

    public bool CanStoreFinishedProducts
    {
        get => _location.CanStoreFinishedProducts;
        set => SetProperty(_location.CanStoreFinishedProducts, value, _location, (u, n) => { u.CanStoreFinishedProducts = n; });

    }

    public bool CanSupplyProductionComponents
    {
        get => _location.CanSupplyProductionComponents;
        set => SetProperty(_location.CanSupplyProductionComponents, value, _location, (u, n) => { u.CanSupplyProductionComponents = n; });

    }

    public string? EggProducerCode
    {
        get => _location.EggProducerCode;
        set => SetProperty(_location.EggProducerCode, value, _location, (u, n) => { u.EggProducerCode = n; });

    }

    public string? PackingCentreCode
    {
        get => _location.PackingCentreCode;
        set => SetProperty(_location.PackingCentreCode, value, _location, (u, n) => { u.PackingCentreCode = n; });

    }

    public string? Address
    {
        get => _location.Address;
        set => SetProperty(_location.Address, value, _location, (u, n) => { u.Address = n; });

    }

    public string? City
    {
        get => _location.City;
        set => SetProperty(_location.City, value, _location, (u, n) => { u.City = n; });

    }

    public string? PostalCode
    {
        get => _location.PostalCode;
        set => SetProperty(_location.PostalCode, value, _location, (u, n) => { u.PostalCode = n; });

    }

    public Guid? CountryId
    {
        get => _location.CountryId;
    }

    public bool IsVirtual
    {
        get => _location.IsVirtual;
        set => SetProperty(_location.IsVirtual, value, _location, (u, n) => { u.IsVirtual = n; });

    }

    public string? Gln
    {
        get => _location.Gln;
        set => SetProperty(_location.Gln, value, _location, (u, n) => { u.Gln = n; });

    }

    public Location? Parent
    {
        get => _location.Parent;
        // Sets Parent, then sets ParentId from its Id, or to null when the parent is cleared, with
        // that notification raised under ParentId. No Children collection is updated here.
        set { SetProperty(_location.Parent, value, _location, (u, n) => { u.Parent = n; }); SetProperty(_location.ParentId, value?.Id, _location, (u, n) => { u.ParentId = n; }, nameof(ParentId)); }
    }

    public Data.Entities.LocationType? Type
    {
        get => _location.Type;
        // Same pairing as Parent: Type and TypeId change together.
        set { SetProperty(_location.Type, value, _location, (u, n) => { u.Type = n; }); SetProperty(_location.TypeId, value?.Id, _location, (u, n) => { u.TypeId = n; }, nameof(TypeId)); }
    }

    public Country? Country
    {
        get => _location.Country;
        // Same pairing as Parent: Country and CountryId change together.
        set { SetProperty(_location.Country, value, _location, (u, n) => { u.Country = n; }); SetProperty(_location.CountryId, value?.Id, _location, (u, n) => { u.CountryId = n; }, nameof(CountryId)); }
    }

   
}
