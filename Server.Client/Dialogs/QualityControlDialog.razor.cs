/*
 * Renders a MudBlazor dialog with five checkboxes bound to the boolean properties of a quality
 * control model, plus a confirm button that closes the dialog with that model as its Ok result.
 * Each checkbox writes straight into the model instance supplied as a parameter, so the caller's
 * object already holds the edits before confirming. The dialog instance arrives by cascade from
 * the dialog host.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using Server.Client.Models;

namespace Server.Client.Dialogs
{
    public class QualityControlDialog : ComponentBase
    {
        /// <summary>
        /// Supplied by the MudBlazor dialog host; null when the component is rendered outside a
        /// dialog, in which case Confirm does nothing.
        /// </summary>
        [CascadingParameter] 
        private IMudDialogInstance? MudDialog { get; set; }

        /// <summary>
        /// The checkbox setters change this instance in place, and Confirm returns the same
        /// instance.
        /// </summary>
        [Parameter]
        public DummyQualityControlModel DummyQualityControlModel { get; set; } = new();

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudBlazor.MudDialog>(0);
            builder.AddComponentParameter(1, "DefaultFocus", DefaultFocus.FirstChild);
            builder.AddComponentParameter(2, "DialogContent", (RenderFragment)(content =>
            {
                // Each call site has a fixed sequence number from 3 to 7, so the diff matches each
                // checkbox to itself across renders.
                AddParameterCheckBox(content, 3, "Parametro 1", DummyQualityControlModel.Parameter1, value => DummyQualityControlModel.Parameter1 = value);
                AddParameterCheckBox(content, 4, "Parametro 2", DummyQualityControlModel.Parameter2, value => DummyQualityControlModel.Parameter2 = value);
                AddParameterCheckBox(content, 5, "Parametro 3", DummyQualityControlModel.Parameter3, value => DummyQualityControlModel.Parameter3 = value);
                AddParameterCheckBox(content, 6, "Parametro 4", DummyQualityControlModel.Parameter4, value => DummyQualityControlModel.Parameter4 = value);
                AddParameterCheckBox(content, 7, "Parametro 5", DummyQualityControlModel.Parameter5, value => DummyQualityControlModel.Parameter5 = value);
            }));
            builder.AddComponentParameter(8, "DialogActions", (RenderFragment)(actions =>
            {
                actions.OpenComponent<MudButton>(9);
                actions.AddComponentParameter(10, "Color", Color.Primary);
                actions.AddComponentParameter(11, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Confirm));
                actions.AddComponentParameter(12, "ChildContent", (RenderFragment)(text => text.AddContent(13, "Confirmar")));
                actions.CloseComponent();
            }));
            builder.CloseComponent();
        }

        private void AddParameterCheckBox(RenderTreeBuilder builder, int sequence, string label, bool value, Action<bool> setValue)
        {
            // The region gives the inner components their own sequence numbering, so the 0 to 3
            // used here cannot collide with the caller's numbers. The callback's receiver is this
            // component, so after a toggle it re-renders and passes the new Value back to the
            // checkbox.
            builder.OpenRegion(sequence);
            builder.OpenComponent<MudCheckBox<bool>>(0);
            builder.AddComponentParameter(1, "Label", label);
            builder.AddComponentParameter(2, "Value", value);
            builder.AddComponentParameter(3, "ValueChanged", EventCallback.Factory.Create<bool>(this, setValue));
            builder.CloseComponent();
            builder.CloseRegion();
        }

        private void Confirm()
        {
            MudDialog?.Close(DialogResult.Ok(DummyQualityControlModel));
        }
    }
}
