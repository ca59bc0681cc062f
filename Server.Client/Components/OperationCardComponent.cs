/*
 * Code-behind declaring a card's inputs: a required name, icon and count, an injected dialog
 * service, and a dictionary for any extra attributes the parent passes.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace Server.Client.Components;

public partial class OperationCardComponent : ComponentBase
{
    [Parameter, EditorRequired] public required string Name { get; set; }
    [Parameter, EditorRequired] public required string Icon { get; set; }
    [Parameter, EditorRequired] public required int Count { get; set; }

    [Inject] private IDialogService DialogService { get; set; }


    /// <summary>
    /// Attributes that match no declared parameter are collected here instead of causing an error.
    /// </summary>
    [Parameter(CaptureUnmatchedValues = true)]
    public Dictionary<string, object> AdditionalAttributes { get; set; } =
        new Dictionary<string, object>();
}
