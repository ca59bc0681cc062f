/*
 * Loads the print-server terminals, printers and report files once when the dialog opens, and
 * binds the passed-in Terminal so that edits change it in place. Printer choices are filtered to
 * the print-server terminal currently selected, and choosing another terminal empties the printer
 * name. Confirm saves the terminal and closes the dialog only on success. Any failure shows a
 * filled error snackbar and leaves the dialog open with the edits intact.
 */
using Microsoft.AspNetCore.Components;
using MudBlazor;
using Reporting.Interfaces;
using Shared.Data.Entities;
using Shared.Interfaces;

namespace Server.Client.Dialogs
{
    /// <summary>
    /// Edits where the terminal prints: the print-server terminal, printer and report for pallet
    /// labels and for documents (the values DocumentEdit sends to Terminal_PrintLabelsAsync and
    /// Terminal_PrintDocumentAsync). Returns the saved terminal, reloaded with Series and
    /// TerminalType as MainLayout holds it.
    /// </summary>
    public partial class TerminalSettingsDialog
    {
        [CascadingParameter] IMudDialogInstance MudDialog { get; set; }
        [Parameter] public Terminal Terminal { get; set; }

        [Inject] private ISnackbar snackbar { get; set; }
        [Inject] private ITerminalService terminalService { get; set; }
        [Inject] private ITerminalPrinterService terminalPrinterService { get; set; }
        [Inject] private IReportFileService reportFileService { get; set; }

        /// <summary>
        /// These start as empty lists so the markup can render before the loads finish, and they
        /// stay empty if a load fails.
        /// </summary>
        private List<Terminal> PrinterTerminals { get; set; } = new();
        private List<TerminalPrinter> Printers { get; set; } = new();
        private List<ReportFile> Reports { get; set; } = new();
        private bool isSaving;

        protected override async Task OnInitializedAsync()
        {
            try
            {
                // The three loads run one after another in one try block. If one throws, the lists
                // after it stay empty, while the lists already loaded keep their data.
                PrinterTerminals = await terminalService.GetByTerminalTypeCodeAsync("printServer");
                Printers = await terminalPrinterService.GetAllAsync();
                Reports = await reportFileService.GetAllAsync();
            }
            catch (Exception ex)
            {
                snackbar.Add($"Erro ao carregar impressoras: {ex.Message}", Severity.Error, config => { config.SnackbarVariant = Variant.Filled; });
            }
        }

        private IEnumerable<TerminalPrinter> PrintersOf(Guid? printerTerminalId)
        {
            // With no terminal selected the result is always empty, so printers whose TerminalId
            // is also null never show up.
            return Printers.Where(p => printerTerminalId.HasValue && p.TerminalId == printerTerminalId);
        }

        /// <summary>
        /// A printer belongs to one print-server terminal, so changing the terminal clears it.
        /// </summary>
        private void SetPalletLabelPrinterTerminal(Guid? printerTerminalId)
        {
            Terminal.PalletLabelPrinterTerminalId = printerTerminalId;
            // The printer is reset to an empty string, not null.
            Terminal.PalletLabelPrinter = string.Empty;
        }

        private void SetDocumentPrinterTerminal(Guid? printerTerminalId)
        {
            Terminal.DocumentPrinterTerminalId = printerTerminalId;
            Terminal.DocumentPrinter = string.Empty;
        }

        void Cancel()
        {
            MudDialog.Close(DialogResult.Cancel());
        }

        private async Task Confirm()
        {
            // isSaving is reset in finally, so it is cleared after a success, a failure or an
            // exception.
            isSaving = true;
            try
            {
                var saved = await terminalService.UpdateAsync(Terminal);
                // Only the Series and TerminalType navigations are requested on the reload.
                var terminal = await terminalService.FindByIdAsync(saved.Id.Value, ["Series", "TerminalType"]);
                MudDialog.Close(DialogResult.Ok(terminal));
            }
            catch (Exception ex)
            {
                // Nothing is closed here. Terminal keeps the user's edits, so Confirm can simply
                // be tried again.
                snackbar.Add($"Erro ao gravar: {ex.Message}", Severity.Error, config => { config.SnackbarVariant = Variant.Filled; });
            }
            finally
            {
                isSaving = false;
            }
        }
    }
}
