/*
 * Shows a MudBlazor dialog that reads scanned text from LayoutService's text-input event and joins
 * multi-part QR payloads into one QRCodeSeries. When the series reports complete, it deserializes
 * the series into documents and looks each one up through the document service. The handler is
 * subscribed in OnInitializedAsync and removed in Dispose, so scans reach the dialog only while it
 * exists. Any failure during parsing or lookup is reduced to its innermost exception, shown in a
 * snackbar, and closes the dialog.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using Shared.Data.Entities;
using Shared.Interfaces;
using Server.Client.Services;
using Shared.QR;

namespace Server.Client.Dialogs
{
    public class DocumentIntegrationDialog : ComponentBase, IDisposable
    {
        [Inject] private IDialogService dialogService { get; set; }
        [Inject] private ISnackbar snackbar { get; set; }
        [Inject] private IDocumentService documentService { get; set; }
        [CascadingParameter] private IMudDialogInstance MudDialog { get; set; }
        [Inject] private LayoutService LayoutService { get; set; }

        /// <summary>
        /// Holds the parts from every accepted scan for the whole life of the dialog. Nothing in
        /// this class clears it, not even after the series is complete.
        /// </summary>
        readonly QRCodeSeries _qrCodeSeries = new QRCodeSeries();

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The sequence numbers are fixed constants, which Blazor's diffing needs to match
            // frames between renders.
            builder.OpenComponent<MudBlazor.MudDialog>(0);
            builder.AddComponentParameter(1, "DefaultFocus", DefaultFocus.FirstChild);
            builder.AddComponentParameter(2, "Style", "height: 100%; max-height: 400px;margin=10px; background-color: #1F2937; color: #E5E7EB");
            builder.AddComponentParameter(3, "ContentClass", "d-flex align-center justify-center");
            builder.AddAttribute(4, "DialogContent", (RenderFragment)(content =>
            {
                content.OpenComponent<MudText>(5);
                content.AddAttribute(6, "ChildContent", (RenderFragment)(text =>
                {
                    text.AddMarkupContent(7, "Leia os Códigos QR");
                }));
                content.CloseComponent();
            }));
            builder.AddAttribute(8, "DialogActions", (RenderFragment)(actions =>
            {
                actions.OpenComponent<MudButton>(9);
                actions.AddComponentParameter(10, "Color", Color.Primary);
                actions.AddComponentParameter(11, "Style", "background-color: #374151; color: #E5E7EB");
                // Cancel closes with DialogResult.Cancel, so whoever opened the dialog sees a
                // canceled result rather than a normal close.
                actions.AddComponentParameter(12, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Cancel));
                actions.AddAttribute(13, "ChildContent", (RenderFragment)(label =>
                {
                    label.AddContent(14, "Cancelar");
                }));
                actions.CloseComponent();
            }));
            builder.CloseComponent();
        }

        private void Cancel()
        {
            MudDialog.Close(DialogResult.Cancel());
        }

        protected override async Task OnInitializedAsync()
        {
            LayoutService.OnTextInputAction += HandleTextInputAction;
            await Task.CompletedTask;

        }

        /// <summary>
        /// This is async void because it is an event handler. ParseText catches its own exceptions,
        /// so none escape to the event source.
        /// </summary>
        private async void HandleTextInputAction(string text)
        {
            await ParseText(text);
        }

        private async Task ParseText(string text)
        {
            try
            {
                // Input without the "mpQR" prefix is ignored silently, so other text sent through
                // the same event never reaches the parser.
                if (!text.StartsWith("mpQR"))
                    return;

                // If there is no '=', IndexOf returns -1 and Substring throws. The same goes for
                // missing fields or non-numeric counts. Each of these ends in the catch block,
                // which closes the dialog.
                int equalsIndex = text.IndexOf('=');
                string metadata = text.Substring(0, equalsIndex);
                // Part number and total stand between the '|' separators that QRCodePart.Code
                // writes, e.g. "mpQR|2|13=..." gives part 2 of 13.
                string[] fields = metadata.Split('|');
                int partNumber = int.Parse(fields[1]);
                int totalParts = int.Parse(fields[2]);
                // Everything after the first '=' is kept, including any later '=' characters, so
                // "mpQR|2|13=ab=" gives the data "ab=".
                string qrData = text.Substring(equalsIndex + 1);
                QRCodePart qrPart = new QRCodePart(partNumber, totalParts, qrData); // Reconstruct QR Code part from metadata

                // A zero part number, a zero total or empty data is dropped without a message, and
                // the series stays unchanged.
                if (qrPart.PartNumber == 0 || qrPart.TotalParts == 0 || qrPart.Data.Length == 0) return; // Check if metadata is valid

                _qrCodeSeries.AddPart(qrPart); // Add the part to the series

                if (_qrCodeSeries.IsComplete()) // If the series is complete, reconstruct the data
                {
                    // Deserialization runs only after the series is complete, because partial data
                    // cannot be rebuilt into documents.
                    List<Document> documents = new DocumentQRService().DeserializeDocuments(_qrCodeSeries);
                    foreach (Document document in documents)
                    {
                        // Only "GT" documents trigger the already-integrated warning, and it is
                        // shown only when the lookup finds the document.
                        if (document.DocumentTypeCode == "GT")
                        {
                            var existingDocument = await documentService.FindByIdAsync(document.Id.Value, null);
                            if (existingDocument != null)
                            snackbar.Add("Documento já integrado", Severity.Warning, options =>
                            {
                                options.SnackbarVariant = Variant.Filled;
                            });
                        }
                        else
                        {
                            var existingDocument = await documentService.FindByIdAsync(document.Id.Value, null);
                        }
                    }
                    return;
                }
            }
            catch (Exception ex)
            {
                // Unwraps to the innermost exception, so the snackbar shows the root cause instead
                // of a wrapper message.
                while (ex.InnerException != null)
                {
                    ex = ex.InnerException;

                }
                snackbar.Add($"Erro: {ex.Message}", Severity.Error, options =>
                {
                    options.SnackbarVariant = Variant.Filled;
                });
                // Closes with no explicit result, unlike Cancel.
                Close();

            }
        }
        void Close()
        {
            MudDialog.Close();
        }
        public void Dispose()
        {
            // Unsubscribes so that LayoutService keeps no reference to this dialog and stops
            // calling into it after disposal.
            LayoutService.OnTextInputAction -= HandleTextInputAction;
        }
    }
}
