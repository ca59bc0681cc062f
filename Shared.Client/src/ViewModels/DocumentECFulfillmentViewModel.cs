/*
 * Shows the documents of the type coded "EC" that have at least one line and reports the user's
 * choice through RequestClose. The constructor resolves its services and blocks until loading
 * finishes, so Documents is already filled when construction returns. Loading first finds the EC
 * document type and then fetches that type's documents with their lines and products. Confirm
 * reports true with the selected document, and Cancel reports false with null.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Shared.Data.Entities;
using Shared.Interfaces;
using Shared.Events;
using Shared.DI.Infrastructure;
using Shared.Events.Interfaces;

namespace Shared.Client.ViewModels;

public partial class DocumentECFulfillmentViewModel : ObservableObject
{
    private readonly IDocumentService _documentService;
    private readonly IDocumentLineService _documentLineService;
    private readonly IDocumentTypeService _documentTypeService;
    private readonly ICustomerService _customerService;
    private readonly ISeriesService _seriesService;
    private readonly IEntityEventStore _entityEventStore;

    /// <summary>
    /// Set by LoadDataAsync; RefreshDocuments dereferences it, so the type has to be resolved
    /// before documents are fetched.
    /// </summary>
    private DocumentType? _ecDocumentType;

    public ObservableCollection<Document> Documents { get; } = new();

    [ObservableProperty]
    private Document? selectedDocument;

    public event Action<bool, Document?>? RequestClose;

    public DocumentECFulfillmentViewModel()
    {
        _documentService = ServiceLocator.GetRequiredService<IDocumentService>();
        _documentLineService = ServiceLocator.GetRequiredService<IDocumentLineService>();
        _documentTypeService = ServiceLocator.GetRequiredService<IDocumentTypeService>();
        _customerService = ServiceLocator.GetRequiredService<ICustomerService>();
        _seriesService = ServiceLocator.GetRequiredService<ISeriesService>();
        _entityEventStore = ServiceLocator.GetRequiredService<IEntityEventStore>();

        // sincroniza o carregamento no construtor
        Task.Run(async () => await LoadDataAsync()).Wait();
    }

    private async Task LoadDataAsync()
    {

        var documentTypes = await _documentTypeService.GetAllAsync();
        // First throws if no document type has code "EC", which makes construction fail.
        _ecDocumentType = documentTypes.First(t => t.Code == "EC"); // tipo de documento que representa o fulfillment
        

        await RefreshDataAsync();
        await RefreshDocuments();
    }

    private async Task RefreshDataAsync()
    {
        
        await Task.CompletedTask;
    }

    private async Task RefreshDocuments()
    {
       
        // The dotted path loads each line's Product along with the lines themselves.
        var includes = new[] {
        nameof(Document.DocumentLines),
        $"{nameof(Document.DocumentLines)}.{nameof(DocumentLine.Product)}" // inclui os produtos
    };

        // Throws if the EC type has no Id value.
        var documents = await _documentService.GetAllAsync(new() { DocumentTypeId = _ecDocumentType!.Id!.Value }, includes);

        // Clearing first makes a refresh replace the list instead of appending to it.
        Documents.Clear();

        foreach (var d in documents)
        {
            // Documents whose lines are null or empty are left out.
            if (d.DocumentLines!=null && d.DocumentLines.Any())
            {
                Documents.Add(d);
            }
        }
    }



    [RelayCommand]
    public async Task Cancel()
    {
        RequestClose?.Invoke(false, null);
        await Task.CompletedTask;
    }

    [RelayCommand(CanExecute = nameof(CanConfirm))]
    public async Task Confirm()
    {
        // With no selection, the receiver gets true together with a null document.
        RequestClose?.Invoke(true, SelectedDocument);
        await Task.CompletedTask;
    }

    private bool CanConfirm() => true;
}
