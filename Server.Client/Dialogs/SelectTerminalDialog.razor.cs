/*
 * Shows a styled MudBlazor dialog that lists handheld terminals in a select and closes with the
 * chosen terminal when confirmed. On initialization it subscribes to terminal change events on the
 * entity event store and loads the list. Each change event reloads the list and forces a
 * re-render, and Dispose removes the subscription. Confirm does nothing until a terminal has been
 * chosen, so the dialog stays open.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using Server.Client.Services;
using Shared.Data.Entities;
using Shared.Events;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Server.Client.Dialogs;

public class SelectTerminalDialog : ComponentBase, IDisposable
{
    [CascadingParameter]
    private IMudDialogInstance? MudDialog { get; set; }

    [Inject]
    private IEntityEventStore entityEventStore { get; set; }

    [Inject]
    private ISnackbar snackbar { get; set; }

    [Inject]
    private ITerminalService terminalService { get; set; }

    [Inject]
    private LayoutService layoutService { get; set; }

    /// <summary>
    /// Replaced wholesale on each refresh. It starts empty, so a render before the first load
    /// completes shows no items.
    /// </summary>
    private List<Terminal> terminals = new List<Terminal>();

    /// <summary>
    /// Null until the user picks an entry; Confirm checks this before closing.
    /// </summary>
    private Terminal? selectedTerminal;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudBlazor.MudDialog>(0);
        builder.AddComponentParameter(1, "DefaultFocus", DefaultFocus.FirstChild);
        builder.AddComponentParameter(2, "Style", "height: 100%; max-height: 400px;margin:10px; background-color: #1F2937; color: #E5E7EB !important");
        builder.AddComponentParameter(3, "ContentClass", "d-flex justify-center");
        builder.AddComponentParameter(4, "DialogContent", (RenderFragment)(content =>
        {
            content.OpenComponent<MudSelect<Terminal>>(5);
            content.AddComponentParameter(6, "Label", "Terminal");
            content.AddComponentParameter(7, "Style", "color: white");
            content.AddComponentParameter(8, "Value", selectedTerminal);
            content.AddComponentParameter(9, "ValueChanged", EventCallback.Factory.Create<Terminal>(this, value => selectedTerminal = value));
            content.AddComponentParameter(10, "ChildContent", (RenderFragment)(items =>
            {
                // Every item shares sequence 11 inside the loop, so the diff matches items by
                // position rather than by terminal.
                foreach (var terminal in terminals)
                {
                    items.OpenComponent<MudSelectItem<Terminal>>(11);
                    items.AddComponentParameter(12, "Style", "color: white");
                    items.AddComponentParameter(13, "Value", terminal);
                    items.AddComponentParameter(14, "ChildContent", (RenderFragment)(text => text.AddContent(15, terminal.Name)));
                    items.CloseComponent();
                }
            }));
            content.CloseComponent();
        }));
        builder.AddComponentParameter(16, "DialogActions", (RenderFragment)(actions =>
        {
            actions.OpenElement(17, "div");
            actions.AddAttribute(18, "class", "justify-center");
            actions.OpenComponent<MudButton>(19);
            actions.AddComponentParameter(20, "Color", Color.Primary);
            actions.AddComponentParameter(21, "Style", "background-color: #374151; color: #E5E7EB; margin: 0 auto");
            actions.AddComponentParameter(22, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Confirm));
            actions.AddComponentParameter(23, "ChildContent", (RenderFragment)(text => text.AddContent(24, "Confirmar")));
            actions.CloseComponent();
            actions.CloseElement();
        }));
        builder.CloseComponent();
    }

    protected override async Task OnInitializedAsync()
    {
        // Registered before the first load, so a change that arrives while loading still triggers
        // a refresh.
        entityEventStore.RegisterHandler<EntitiesChangedEvent<Terminal>>(HandleTerminalsChanged);

        await RefreshTerminals();
    }

    private void HandleTerminalsChanged(EntitiesChangedEvent<Terminal> evt)
    {
        RefreshTerminals();
    }


    /// <summary>
    /// Fetches only terminals whose type code is handheld. StateHasChanged is needed because calls
    /// from the event handler do not come through a Blazor event callback, so nothing else would
    /// re-render the list.
    /// </summary>
    protected async Task RefreshTerminals()
    {
        terminals = await terminalService.GetByTerminalTypeCodeAsync("handheld");

        StateHasChanged();
    }

    private void Confirm()
    {
        // With no selection the click is ignored and the dialog stays open.
        if (selectedTerminal is null)
            return;
        
        Console.WriteLine("selectedTerminal: " + selectedTerminal.Name);
        MudDialog?.Close(DialogResult.Ok(selectedTerminal));
    }

    public void Dispose()
    {
        // Must pass the same handler that was registered, so the store stops calling back into
        // this disposed component.
        entityEventStore.UnregisterHandler<EntitiesChangedEvent<Terminal>>(HandleTerminalsChanged);
    }
}
