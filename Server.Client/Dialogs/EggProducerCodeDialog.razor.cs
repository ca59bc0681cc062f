/*
 * Dialog that edits an egg producer code, starting empty, and returns it as an Ok result when
 * confirmed.
 */
using Microsoft.AspNetCore.Components;

namespace Server.Client.Dialogs
{
    public partial class EggProducerCodeDialog
    {
        [CascadingParameter] private MudBlazor.IMudDialogInstance MudDialog { get; set; }

        public string EggProducerCode { get; set; } = string.Empty;

        private void Confirm()
        {
            MudDialog.Close(MudBlazor.DialogResult.Ok(EggProducerCode));
        }
    }
}
