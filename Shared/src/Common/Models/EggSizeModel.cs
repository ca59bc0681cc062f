/*
 * Exposes an egg size entity to data binding. Each setter writes straight into the wrapped EggSize
 * and raises change notifications only when the value changes, so GetEggSize returns the edited
 * entity itself.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Shared.Data.Entities;

namespace Shared.Common.Models;

public class EggSizeModel : ObservableValidator
{
    private readonly EggSize _eggSize;

    public EggSizeModel() : this(new EggSize())
    {
    }

    public EggSizeModel(EggSize eggSize)
    {
        _eggSize = eggSize;
    }

    public EggSize GetEggSize()
    {
        return _eggSize;
    }

    public Guid? Id
    {
        // Read-only, because nothing in this model assigns the id.
        get => (_eggSize).Id;
    }

    public string Code
    {
        get => _eggSize.Code;
        set => SetProperty(_eggSize.Code, value, _eggSize, (u, n) => { u.Code = n; });

    }

    public string Name
    {
        get => _eggSize.Name;
        set => SetProperty(_eggSize.Name, value, _eggSize, (u, n) => { u.Name = n; });

    }

    public decimal MinWeight
    {
        get => _eggSize.MinWeight;
        set => SetProperty(_eggSize.MinWeight, value, _eggSize, (u, n) => { u.MinWeight = n; });

    }

    /// <summary>
    /// Nullable, unlike MinWeight; null is passed through to the entity unchanged.
    /// </summary>
    public decimal? MaxWeight
    {
        get => _eggSize.MaxWeight;
        set => SetProperty(_eggSize.MaxWeight, value, _eggSize, (u, n) => { u.MaxWeight = n; });

    }
}
