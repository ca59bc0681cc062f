/*
 * Waits for text from LayoutService's input event, looks up the document with that barcode and
 * marks its transport finished. The handler is attached in OnInitializedAsync and removed in
 * Dispose. Each outcome is reported as a snackbar. The dialog closes after a success or an
 * exception, but stays open when no document matches or it is already finished, so another code
 * can be read.
 */
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.AspNetCore.Components;
using MudBlazor;
using Server.Client.Services;
using Shared.Common;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Events;
using Shared.Interfaces;
using Shared.Services;

namespace Server.Client.Dialogs
{
    public partial class DocumentBarcodeDialog : IDisposable
    {
        [CascadingParameter] IMudDialogInstance MudDialog { get; set; }
        [Inject] private ISnackbar snackbar { get; set; }
        [Inject] private IDocumentService documentService { get; set; }
        [Inject] private LayoutService LayoutService { get; set; }
        void Cancel()
        {
            MudDialog.Close(DialogResult.Cancel());
        }

        protected override async Task OnInitializedAsync()
        {
            LayoutService.OnTextInputAction += HandleTextInputAction;
            await Task.CompletedTask;
        }

        /// <summary>
        /// async void fits the event's void signature; ParseText catches its own exceptions, so
        /// none escape here.
        /// </summary>
        private async void HandleTextInputAction(string text)
        {
            await ParseText(text);
        }

        private async Task ParseText(string text)
        {
            try
            {
                // The status relation is loaded because its Code is read right after the lookup.
                string[] optionalRelationships =  { "DocumentStatus" };

                Document d = await documentService.FindByBarcodeAsync(text, optionalRelationships);
                if (d == null)
                {
                    snackbar.Add($"Documento não encontrado", Severity.Error, config => { config.SnackbarVariant = Variant.Filled; });
                    return;
                }
                if (d.DocumentStatus.Code == "finished")
                {
                    snackbar.Add($"Transporte já concluído", Severity.Warning, config => { config.SnackbarVariant = Variant.Filled; });
                    return;
                }

                await documentService.SetDocumentStatusAsync(d.Id.Value, "finished");
                
                snackbar.Add($"Documento lido, transporte concluido", Severity.Success, config => { config.SnackbarVariant = Variant.Filled; });
                MudDialog.Close();
                
            }
            catch (Exception ex)
            {
                while (ex.InnerException != null) ex = ex.InnerException;
                snackbar.Add("Erro: " + ex.Message, Severity.Error, config => { config.SnackbarVariant = Variant.Filled; });
                MudDialog.Close();
            }
        }
        /// <summary>
        /// Without removing the handler, LayoutService would keep calling into a closed dialog on
        /// every later input.
        /// </summary>
        public void Dispose()
        {
            LayoutService.OnTextInputAction -= HandleTextInputAction;
        }
    }
    }
