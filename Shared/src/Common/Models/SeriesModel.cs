/*
 * Wraps a Series entity with ObservableValidator change notification. It does not use the
 * BaseEntityModel base that the sibling models use, so it keeps its own _series field.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Shared.Data.Entities;

namespace Shared.Common.Models;


public class SeriesModel : ObservableValidator
{
    private readonly Series _series;

    public SeriesModel()
    {
        _series = new Series();
    }

    public SeriesModel(Series series)
    {
        _series = series;
    }

    /// <summary>
    /// Returns the wrapped instance itself, so edits made through the setters show on it.
    /// </summary>
    public Series GetSeries() => _series;

    public Guid? Id => _series.Id;

    public string? Code
    {
        get => _series.Code;
        // ObservableValidator's SetProperty writes through the callback and raises change events
        // only when the new value differs from the current one.
        set => SetProperty(_series.Code, value, _series, (u, n) => u.Code = n);
    }

    public string? Name
    {
        get => _series.Name;
        set => SetProperty(_series.Name, value, _series, (u, n) => u.Name = n);
    }

    public bool Active
    {
        get => _series.Active;
        set => SetProperty(_series.Active, value, _series, (u, n) => u.Active = n);
    }
}
