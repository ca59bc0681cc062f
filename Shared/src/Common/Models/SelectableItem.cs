using CommunityToolkit.Mvvm.ComponentModel;

namespace Shared.Common;

/// <summary>
/// An item with a selection flag for pick lists; a change of IsSelected raises PropertyChanged.
/// </summary>
public partial class SelectableItem<T> : ObservableObject
{
    public T Item { get; }

    [ObservableProperty]
    public partial bool IsSelected { get; set; }

    public SelectableItem(T item, bool isSelected)
    {
        Item = item;
        IsSelected = isSelected;
    }
}
