/*
 * Binds a handling unit type entity. Code, Name and Active write through to the wrapped instance
 * with change notifications, while Id is read-only.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Shared.Data.Entities;

namespace Shared.Common.Models;

public class HandlingUnitTypeModel : ObservableValidator
{
    private readonly HandlingUnitType _handlingUnitType;

    /// <summary>
    /// Builds its own empty entity instead of chaining to the other constructor; the result is the
    /// same as passing a new HandlingUnitType.
    /// </summary>
    public HandlingUnitTypeModel()
    {
        _handlingUnitType = new HandlingUnitType();
    }

    public HandlingUnitTypeModel(HandlingUnitType handlingUnitType)
    {
        _handlingUnitType = handlingUnitType;
    }

    /// <summary>
    /// Returns the wrapped instance, so edits made through the setters are already on it.
    /// </summary>
    public HandlingUnitType GetHandlingUnitType()
    {
        return _handlingUnitType;
    }

    public Guid? Id
    {
        get => (_handlingUnitType).Id;
    }

    public string Code
    {
        get => _handlingUnitType.Code;
        set => SetProperty(_handlingUnitType.Code, value, _handlingUnitType, (u, n) => { u.Code = n; });

    }

    public string Name
    {
        get => _handlingUnitType.Name;
        set => SetProperty(_handlingUnitType.Name, value, _handlingUnitType, (u, n) => { u.Name = n; });

    }

    public bool Active
    {
        get => _handlingUnitType.Active;
        set => SetProperty(_handlingUnitType.Active, value, _handlingUnitType, (u, n) => { u.Active = n; });

    }
}
