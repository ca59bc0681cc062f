/*
 * Renders a MudBlazor dialog with a single decimal field, starting at 1, whose edits are kept in
 * the Quantity parameter, and returns that value as the Ok result when confirmed. A cancel button
 * is added only when Cancelable is set, and it closes the dialog with a canceled result instead.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace Server.Client.Dialogs
{
    public class QuantityDialog : ComponentBase
    {
        [CascadingParameter]
        private IMudDialogInstance? MudDialog { get; set; }

        [Parameter]
        public bool Cancelable { get; set; } = false;

        [Parameter]
        public decimal Quantity { get; set; } = 1M;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudBlazor.MudDialog>(0);
            builder.AddComponentParameter(1, "DefaultFocus", DefaultFocus.FirstChild);
            builder.AddComponentParameter(2, "DialogContent", (RenderFragment)(content =>
            {
                content.OpenComponent<MudTextField<decimal>>(3);
                // Passed as a raw attribute rather than a component parameter. The inline script
                // selects the field's text on focus, so typing replaces the current value instead
                // of appending to it.
                content.AddAttribute(4, "onfocus", "this.select()");
                content.AddComponentParameter(5, "AutoFocus", true);
                content.AddComponentParameter(6, "Label", "Quantidade");
                content.AddComponentParameter(7, "Value", Quantity);
                // Writes each parsed value back into Quantity. The receiver is this component, so
                // it re-renders and the field shows the stored value.
                content.AddComponentParameter(8, "ValueChanged", EventCallback.Factory.Create<decimal>(this, value => Quantity = value));
                content.CloseComponent();
            }));
            builder.AddComponentParameter(9, "DialogActions", (RenderFragment)(actions =>
            {
                // Cancel and confirm use separate sequence ranges, so toggling Cancelable never
                // makes the diff treat one button as the other.
                if (Cancelable)
                {
                    actions.OpenComponent<MudButton>(10);
                    actions.AddComponentParameter(11, "Color", Color.Secondary);
                    actions.AddComponentParameter(12, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => MudDialog?.Cancel()));
                    actions.AddComponentParameter(13, "ChildContent", (RenderFragment)(text => text.AddContent(14, "Cancelar")));
                    actions.CloseComponent();
                }

                actions.OpenComponent<MudButton>(15);
                actions.AddComponentParameter(16, "Color", Color.Primary);
                actions.AddComponentParameter(17, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Confirm));
                actions.AddComponentParameter(18, "ChildContent", (RenderFragment)(text => text.AddContent(19, "Confirmar")));
                actions.CloseComponent();
            }));
            builder.CloseComponent();
        }

        private void Confirm()
        {
            // Returns the latest value held in Quantity, or does nothing when there is no dialog
            // instance.
            MudDialog?.Close(DialogResult.Ok(Quantity));
        }
    }
}
