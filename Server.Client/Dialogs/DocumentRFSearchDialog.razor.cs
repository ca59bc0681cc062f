/*
 * Dialog that lists documents of the type coded "RF" in a server-paged table and returns the row
 * the user picks. ServerReload resolves that type once and caches it in _rfDocumentType, fetches
 * the matching documents with their Supplier, then cuts out the requested page in memory. Confirm
 * closes with the selected document; Cancel closes with no result.
 */
using Microsoft.AspNetCore.Components;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Interfaces;

namespace Server.Client.Dialogs
{
    public partial class DocumentRFSearchDialog
    {
        [CascadingParameter] private MudBlazor.IMudDialogInstance MudDialog { get; set; }

        [Inject] private ISeriesService SeriesService { get; set; }
        [Inject] private ISupplierService SupplierService { get; set; }
        [Inject] private IDocumentTypeService DocumentTypeService { get; set; }

        [Inject] private IDocumentService DocumentService { get; set; }


        public List<Document> items { get; set; } = new List<Document>();
        public Document selectedDocument { get; set; }

        private DocumentType _rfDocumentType;

        protected override async Task OnInitializedAsync()
        {
            await Task.CompletedTask;
        }

        private async Task<MudBlazor.TableData<Document>> ServerReload(MudBlazor.TableState state, CancellationToken token)
        {
            if (_rfDocumentType == null)
            {
                var resultTypes = await DocumentTypeService.GetAllAsync();

                // First throws if no type has the code "RF". Because the type is cached, the type
                // list is fetched only on the first reload.
                _rfDocumentType = resultTypes.First(t => t.Code == "RF");
            }

            var includesProperties = new[] { "Supplier" };

            var filter = new DocumentFilter() { DocumentTypeId = _rfDocumentType.Id.Value };

            var result = await DocumentService.GetAllAsync(filter, includesProperties);

            var totalItems = result.Count();
            // Paging runs in memory over the full result; for example, Page 2 with PageSize 10
            // skips 20 items and takes up to 10.
            var pagedData = result.Skip(state.Page * state.PageSize).Take(state.PageSize).ToArray();

            return new MudBlazor.TableData<Document>() { TotalItems = totalItems, Items = pagedData };
        }


        private string SelectedRowClassFunc(Document element, int rowNumber)
        {
            // Compares references, so the "selected" class goes only to the row holding the
            // selected object.
            if (selectedDocument != null && selectedDocument == element)
            {
                return "selected";
            }
            else
            {
                return string.Empty;
            }
        }

        private void Cancel() => MudDialog.Close();
        
        
        private void Confirm()
        {
            // With nothing selected, the dialog stays open.
            if (selectedDocument == null)
                return;

            MudDialog.Close(MudBlazor.DialogResult.Ok(selectedDocument));
        }

    }
}
