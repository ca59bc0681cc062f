/*
 * A MudBlazor dialog that shows a product and a destination location read-only and asks for a
 * quantity, which Confirm returns as an Ok result. The caller supplies Product, OriginLocation and
 * DestinationLocation. Quantity starts at one unless the caller passes another value. A Cancel
 * button appears only when Cancelable is true and cancels the dialog instead of closing it with a
 * value. After each render the dialog checks DestinationLocation and, if it is missing, shows an
 * error box and closes. Pressing Enter in the quantity field blurs it.
 */
using System.Globalization;

using Blazored.LocalStorage;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

using MudBlazor;

using Server.Client.Services;

using Shared.Common;
using Shared.Data.Entities;
using Shared.Interfaces;
using Shared.Services;

namespace Server.Client.Dialogs;

public class ProductionMovementDialog : ComponentBase {
    [CascadingParameter] private IMudDialogInstance MudDialog { get; set; } = default!;

    /// <summary>
    /// Marked required, but Blazor assigns parameters when it renders the component, so
    /// DestinationLocation is still checked for null in OnAfterRenderAsync.
    /// </summary>
    [Parameter] public required Product Product { get; set; }
    [Parameter] public required Location OriginLocation { get; set; }
    [Parameter] public required Location DestinationLocation { get; set; }
    /// <summary>
    /// Prefilled into the numeric field and returned unchanged by Confirm if the user edits
    /// nothing.
    /// </summary>
    [Parameter] public decimal Quantity { get; set; } = decimal.One;
    /// <summary>
    /// Defaults to false, so unless the caller opts in, the only button is Confirmar.
    /// </summary>
    [Parameter] public bool Cancelable { get; set; } = false;

    protected override void BuildRenderTree(RenderTreeBuilder builder) {
        builder.OpenComponent<MudDialog>(0);
        builder.AddAttribute(1, "DefaultFocus", DefaultFocus.FirstChild);
        builder.AddAttribute(2, "TitleContent", (RenderFragment)(titleBuilder => {
            titleBuilder.OpenComponent<MudText>(3);
            titleBuilder.AddAttribute(4, "Typo", Typo.h6);
            titleBuilder.AddAttribute(5, "ChildContent", (RenderFragment)(textBuilder => {
                textBuilder.AddContent(6, "Devolver ao Armazém");
            }));
            titleBuilder.CloseComponent();
        }));
        builder.AddAttribute(7, "DialogContent", (RenderFragment)(contentBuilder => {
            contentBuilder.OpenComponent<MudGrid>(8);
            contentBuilder.AddAttribute(9, "ChildContent", (RenderFragment)(gridBuilder => {
                gridBuilder.OpenComponent<MudItem>(10);
                gridBuilder.AddAttribute(11, "xs", 12);
                gridBuilder.AddAttribute(12, "ChildContent", (RenderFragment)(itemBuilder => {
                    itemBuilder.OpenComponent<MudTextField<string>>(13);
                    itemBuilder.AddAttribute(14, "ReadOnly", true);
                    // Both read-only and disabled, so this field only displays the product name.
                    itemBuilder.AddAttribute(15, "Disabled", true);
                    itemBuilder.AddAttribute(16, "Label", "Produto");
                    itemBuilder.AddAttribute(17, "Value", Product.Name);
                    itemBuilder.AddAttribute(18, "ValueChanged", EventCallback.Factory.Create<string>(this, value => { Product.Name = value; }));
                    itemBuilder.CloseComponent();
                }));
                gridBuilder.CloseComponent();

                gridBuilder.OpenComponent<MudItem>(20);
                gridBuilder.AddAttribute(21, "xs", 12);
                gridBuilder.AddAttribute(22, "ChildContent", (RenderFragment)(itemBuilder => {
                    itemBuilder.OpenComponent<MudTextField<string>>(23);
                    itemBuilder.AddAttribute(24, "ReadOnly", true);
                    itemBuilder.AddAttribute(25, "Disabled", true);
                    itemBuilder.AddAttribute(26, "Label", "Armazem Destino");
                    itemBuilder.AddAttribute(27, "Value", DestinationLocation.Name);
                    itemBuilder.AddAttribute(28, "ValueChanged", EventCallback.Factory.Create<string>(this, value => { DestinationLocation.Name = value; }));
                    itemBuilder.CloseComponent();
                }));
                gridBuilder.CloseComponent();

                gridBuilder.OpenComponent<MudItem>(30);
                gridBuilder.AddAttribute(31, "xs", 12);
                gridBuilder.AddAttribute(32, "ChildContent", (RenderFragment)(itemBuilder => {
                    itemBuilder.OpenComponent<MudNumericField<decimal>>(33);
                    // Selects the existing text on focus, so typing replaces the prefilled
                    // quantity instead of appending to it.
                    itemBuilder.AddAttribute(34, "onfocus", "this.select()");
                    itemBuilder.AddAttribute(35, "Variant", Variant.Text);
                    itemBuilder.AddAttribute(36, "Format", "0.######");
                    // With the invariant culture the decimal separator is always ".", whatever the
                    // browser's locale; 2.50 displays as 2.5.
                    itemBuilder.AddAttribute(37, "Culture", CultureInfo.InvariantCulture);
                    itemBuilder.AddAttribute(38, "HideSpinButtons", true);
                    itemBuilder.AddAttribute(39, "Label", "Quantidade");
                    itemBuilder.AddAttribute(40, "AutoFocus", true);
                    // Handles Enter so the quantity can be confirmed from the keyboard flow
                    // without leaving a pending edit.
                    itemBuilder.AddAttribute(41, "OnKeyDown", EventCallback.Factory.Create<KeyboardEventArgs>(this, OnQuantityKeyDown));
                    itemBuilder.AddAttribute(42, "Value", Quantity);
                    itemBuilder.AddAttribute(43, "ValueChanged", EventCallback.Factory.Create<decimal>(this, value => { Quantity = value; }));
                    // Captured so OnQuantityKeyDown can call BlurAsync on this field.
                    itemBuilder.AddComponentReferenceCapture(44, value => { QuantityField = (MudNumericField<decimal>)value; });
                    itemBuilder.CloseComponent();
                }));
                gridBuilder.CloseComponent();
            }));
            contentBuilder.CloseComponent();
        }));
        builder.AddAttribute(45, "DialogActions", (RenderFragment)(actionsBuilder => {
            // Rendered only when Cancelable is true; otherwise no button path returns a cancelled
            // result.
            if ( Cancelable ) {
                actionsBuilder.OpenComponent<MudButton>(46);
                actionsBuilder.AddAttribute(47, "Color", Color.Secondary);
                // Cancel, unlike Close, reports the dialog as cancelled to the caller.
                actionsBuilder.AddAttribute(48, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => MudDialog.Cancel()));
                actionsBuilder.AddAttribute(49, "ChildContent", (RenderFragment)(buttonBuilder => {
                    buttonBuilder.AddContent(50, "Cancelar");
                }));
                actionsBuilder.CloseComponent();
            }

            actionsBuilder.OpenComponent<MudButton>(51);
            actionsBuilder.AddAttribute(52, "Color", Color.Primary);
            actionsBuilder.AddAttribute(53, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Confirm));
            actionsBuilder.AddAttribute(54, "ChildContent", (RenderFragment)(buttonBuilder => {
                buttonBuilder.AddContent(55, "Confirmar");
            }));
            actionsBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Not gated on firstRender, so the check runs after every render; the message box is awaited
    /// so the error is acknowledged before the dialog closes.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if ( this.DestinationLocation is null ) {
            await DialogService.ShowMessageBox(
                      "Erro",
                      "Parâmetro obrigatório ausente.",
                      "OK");

            MudDialog.Close();
        }
    }

    [Inject]
    private IDialogService DialogService { get; set; } = null!;

    /// <summary>
    /// Assigned by the reference capture during rendering; null before the first render.
    /// </summary>
    private MudNumericField<decimal> QuantityField = null!;
    /// <summary>
    /// Blurring lets the numeric field commit the typed text to Quantity through ValueChanged
    /// before the user moves on to Confirmar.
    /// </summary>
    private async Task OnQuantityKeyDown(KeyboardEventArgs args) {
        if ( args.Key == "Enter" ) {
            await QuantityField.BlurAsync();
        }
    }

    /// <summary>
    /// No range check here: zero, negative or unchanged values are returned as they stand.
    /// </summary>
    private void Confirm() => MudDialog.Close(DialogResult.Ok(Quantity));
}
