/*
 * Code-behind for a settings panel that passes barcode key presses to its parent along with the
 * current barcode text, and takes a callback for terminal-settings clicks.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using MudBlazor;

namespace Server.Client.Components;

public partial class SettingsComponent : ComponentBase
{
    [Parameter, EditorRequired] public required EventCallback<(KeyboardEventArgs args, string barcode)> OnBarcodeKeyDown { get; set; }
    [Parameter, EditorRequired] public required EventCallback<MouseEventArgs> OnTerminalSettingsClick { get; set; }
    public string BarcodeText { get; set; } = string.Empty;

    /// <summary>
    /// Logs the key and text, then passes both to the parent as one tuple, so the parent sees the
    /// text as it stood when the key was pressed.
    /// </summary>
    private async Task HandleBarcodeKeyDown(KeyboardEventArgs e)
    {
        Console.WriteLine($"1 HandleBarcodeKeyDown: {e.Key}, BarcodeText: {BarcodeText}");
        await OnBarcodeKeyDown.InvokeAsync((e, BarcodeText));
    }

    [Inject] private IJSRuntime JSRuntime { get; set; }

  

    [Inject] private IDialogService DialogService { get; set; }

    [Parameter(CaptureUnmatchedValues = true)]
    public Dictionary<string, object> AdditionalAttributes { get; set; } =
        new Dictionary<string, object>();
}
