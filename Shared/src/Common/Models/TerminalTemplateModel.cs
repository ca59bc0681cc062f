/*
 * Wraps a TerminalTemplate and mirrors its screens as an observable collection of screen models.
 * The collection's change handler pushes each add, remove and clear back into the entity's own
 * screen list, so the two stay in step.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using CommunityToolkit.Mvvm.ComponentModel;
using Shared.Data.Entities;

namespace Shared.Common.Models;

public class TerminalTemplateModel : ObservableValidator
{
    private readonly TerminalTemplate _terminalTemplate;
    public ObservableCollection<TerminalTemplateScreenModel> TerminalTemplateScreens { get; } = new();

    public TerminalTemplateModel()
    {
        _terminalTemplate = new();
        TerminalTemplateScreens.CollectionChanged += TerminalTemplateScreens_CollectionChanged;
    }

    public TerminalTemplateModel(TerminalTemplate terminalTemplate)
    {
        _terminalTemplate = terminalTemplate;

        TerminalTemplateScreens.Clear();

        // A null entity list is treated as empty. The collection is filled before the handler is
        // attached, so these loading adds are not pushed back into the entity's list a second
        // time.
        foreach (var screen in _terminalTemplate.TerminalTemplateScreens ?? new List<TerminalTemplateScreen>())
        {
            TerminalTemplateScreens.Add(new TerminalTemplateScreenModel(screen));
        }

        TerminalTemplateScreens.CollectionChanged += TerminalTemplateScreens_CollectionChanged;
    }

    private void TerminalTemplateScreens_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        if (_terminalTemplate.TerminalTemplateScreens == null)
        {
            _terminalTemplate.TerminalTemplateScreens = new();
        }

        // Clear() on the collection raises Reset with no OldItems, so the entity list has to be
        // emptied here instead of item by item.
        if (e.Action == NotifyCollectionChangedAction.Reset)
        {
            _terminalTemplate.TerminalTemplateScreens.Clear();
        }

        if (e.NewItems != null)
        {
            foreach (TerminalTemplateScreenModel screen in e.NewItems)
            {
                _terminalTemplate.TerminalTemplateScreens.Add(screen.GetTerminalTemplateScreen());
            }
        }

        if (e.OldItems != null)
        {
            foreach (TerminalTemplateScreenModel screen in e.OldItems)
            {
                // List.Remove matches by Equals, so removal only finds the entry if the screen
                // model returns the same entity object that was added.
                _terminalTemplate.TerminalTemplateScreens.Remove(screen.GetTerminalTemplateScreen());
            }
        }
    }

    public TerminalTemplate GetTerminalTemplate()
    {
        return _terminalTemplate;
    }

    public Guid? Id
    {
        get { return _terminalTemplate.Id; }
    }

    public string Name
    {
        get { return _terminalTemplate.Name; }
        set { SetProperty(_terminalTemplate.Name, value, _terminalTemplate, (u, n) => u.Name = n); }
    }
}
