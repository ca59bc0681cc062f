/*
 * Code-behind for a card bound to one required production-run entity, with an injected dialog
 * service and a dictionary that captures unmatched attributes.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace Server.Client.Components;

public partial class ProductionRunCardComponent : ComponentBase
{
    [Parameter, EditorRequired] public required Shared.Data.Entities.ProductionRun ProductionRun { get; set; }

    [Inject] private IDialogService DialogService { get; set; }

    [Parameter(CaptureUnmatchedValues = true)]
    public Dictionary<string, object> AdditionalAttributes { get; set; } =
        new Dictionary<string, object>();
}
