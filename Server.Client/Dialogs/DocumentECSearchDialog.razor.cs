/*
 * A MudBlazor dialog lists confirmed EC-type documents, limited to the given customer when one is
 * set, and returns the one the user picks as the dialog result. ServerReload loads the matching
 * documents with their customer, sorts them newest first and slices out the requested page.
 * SelectedRowClassFunc marks the row held in selectedDocument, and Confirm closes the dialog with
 * that document.
 */
using Microsoft.AspNetCore.Components;
using MudBlazor;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Interfaces;

namespace Server.Client.Dialogs;

public partial class DocumentECSearchDialog
{
    [CascadingParameter] private IMudDialogInstance MudDialog { get; set; } = null!;
    [Parameter] public Customer? Customer { get; set; }
    
    public List<Document> items { get; set; } = [];
    
    public Document? selectedDocument { get; set; }

    private async Task<TableData<Document>> ServerReload(TableState state, CancellationToken token)
    {
        string[] includeProperties = ["Customer"];
        
        var filter = new DocumentFilter
        {
            DocumentTypeId = DocumentType.ECId,
            DocumentStatusId = DocumentStatus.ConfirmedId,
            CustomerId = Customer?.Id
        };
        
        // All matching documents are fetched, then counted and paged in memory.
        var documents = (await DocumentService.GetAllAsync(filter, includeProperties, false))
            .OrderByDescending(x => x.CreatedAt).ToList();
        var totalItems = documents.Count();
        // With Page 2 and PageSize 10, this skips 20 documents and returns up to the next 10.
        var takenData = documents.Skip(state.Page * state.PageSize).Take(state.PageSize).ToArray();
        
        return new TableData<Document>
        {
            TotalItems = totalItems,
            Items = takenData
        };
    }
    
    private string SelectedRowClassFunc(Document element, int rowNumber)
    {
        if (selectedDocument != null && selectedDocument == element)
        {
            return "selected";
        }

        return string.Empty;
    }
    
    private void Cancel() => MudDialog.Close();

    private void Confirm()
    {
        if (selectedDocument == null)
        {
            // With no selection, the dialog stays open.
            return;
        }
        
        MudDialog.Close(DialogResult.Ok(selectedDocument));
    }
    
    [Inject] private ISeriesService SeriesService { get; set; } = null!;
    
    [Inject] private ISupplierService SupplierService { get; set; } = null!;
    
    [Inject] private IDocumentTypeService DocumentTypeService { get; set; } = null!;
    
    [Inject] private IDocumentService DocumentService { get; set; } = null!;
    
}
