/*
 * Drives a dialog for picking lines from a document whose type code is "EC", filtered by one
 * customer and one series. The constructor loads document types, customers and series, selects the
 * given customer and series, and then lists the matching documents. Choosing a document fills
 * DocumentLines with its lines that are not yet in the pre-selected map. Each of those lines
 * starts selected. Changes to the lines and to their IsSelected flags re-evaluate ConfirmCommand.
 * Confirm trims the document's lines to the chosen ones and raises RequestClose with true and that
 * document, while Cancel raises it with false and null.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Extensions.Logging;
using Shared.Common;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.DI.Infrastructure;
using Shared.Events.Interfaces;
using Shared.Interfaces;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Text.Json;

namespace Shared.Client.ViewModels;
public partial class DocumentECSearchDialogViewModel : ObservableObject
{
    private readonly IDocumentService _documentService;
    private readonly IDocumentLineService _documentLineService;
    private readonly IDocumentTypeService _documentTypeService;
    private readonly ICustomerService _customerService;
    private readonly ISeriesService _seriesService;
    private readonly IEntityEventStore _entityEventStore;

    private readonly Guid _seriesId;
    private readonly Guid _customerId;
    private DocumentType _ecDocumentType;
    /// <summary>
    /// Set only while LoadDataAsync assigns the initial series, so that OnSelectedSeriesChanged
    /// skips its unawaited refresh and documents are loaded once by the awaited call that follows.
    /// </summary>
    private bool _suppressSeriesRefresh;

    public ObservableCollection<Document> Documents { get; } = [];
    public ObservableCollection<Customer> Customers { get; } = [];
    public ObservableCollection<Series> Series { get; } = [];
    public ObservableCollection<SelectableItem<DocumentLine>> DocumentLines { get; } = [];

    [ObservableProperty]
    private string searchQuery = string.Empty;

    [ObservableProperty]
    private Customer? selectedCustomer;

    [ObservableProperty]
    private Series? selectedSeries;

    [ObservableProperty]
    private Document? selectedDocument;

    [ObservableProperty]
    private DocumentLine? selectedDocumentLine;

    /// <summary>
    /// Maps a document id to the ids of its lines that are already chosen. For example, a document
    /// with 3 lines and 3 listed ids is hidden, while one with 2 listed ids is shown with its one
    /// remaining line.
    /// </summary>
    private readonly Dictionary<Guid, List<Guid>> _preSelectedIds;

    public event Action<bool, Document?>? RequestClose;

    public DocumentECSearchDialogViewModel(Guid seriesId, Guid customerId, Dictionary<Guid, List<Guid>> preSelectedIds)
    {
        _documentService = ServiceLocator.GetRequiredService<IDocumentService>();
        _documentLineService = ServiceLocator.GetRequiredService<IDocumentLineService>();
        _documentTypeService = ServiceLocator.GetRequiredService<IDocumentTypeService>();
        _customerService = ServiceLocator.GetRequiredService<ICustomerService>();
        _seriesService = ServiceLocator.GetRequiredService<ISeriesService>();
        _entityEventStore = ServiceLocator.GetRequiredService<IEntityEventStore>();
        // Subscribed before any line is added, so every SelectableItem gets its IsSelected handler
        // attached through OnDocumentLinesChanged.
        DocumentLines.CollectionChanged += OnDocumentLinesChanged;
        _preSelectedIds = preSelectedIds ?? [];
        _seriesId = seriesId;
        _customerId = customerId;
        // Blocks until loading finishes, so the collections and selections are already filled when
        // the constructor returns.
        Task.Run(async () => await LoadDataAsync()).Wait();
    }

    /// <summary>
    /// Keeps item subscriptions in step with the lines added or removed, then re-evaluates
    /// ConfirmCommand, because adding or removing lines can change whether any line is selected.
    /// </summary>
    private void OnDocumentLinesChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        if (e.OldItems != null)
        {
            foreach (SelectableItem<DocumentLine> item in e.OldItems)
            {
                item.PropertyChanged -= OnDocumentLinePropertyChanged;
            }
        }
        if (e.NewItems != null)
        {
            foreach (SelectableItem<DocumentLine> item in e.NewItems)
            {
                item.PropertyChanged += OnDocumentLinePropertyChanged;
            }
        }
        ConfirmCommand.NotifyCanExecuteChanged();
    }

    private void OnDocumentLinePropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        if (sender == null) return;
        if (e.PropertyName == nameof(SelectableItem<DocumentLine>.IsSelected))
        {
            ConfirmCommand.NotifyCanExecuteChanged();
        }
    }

    private async Task LoadDataAsync()
    {
        // Carregar tipo de documento 'EC'
        List<DocumentType> documentTypes = await _documentTypeService.GetAllAsync();
        // First throws when no type has the code "EC", so loading, and therefore construction,
        // fails in that case.
        _ecDocumentType = documentTypes.First(t => t.Code == "EC");

        // Carregar clientes e series
        await RefreshDataAsync();

        // Selecionar cliente e série
        SelectedCustomer = Customers.FirstOrDefault(s => s.Id == _customerId);
        // The customer is set first because RefreshDocuments needs both selections to list
        // anything; the series handler's own refresh is skipped here, as the awaited call below loads.
        _suppressSeriesRefresh = true;
        SelectedSeries = Series.FirstOrDefault(s => s.Id == _seriesId);
        _suppressSeriesRefresh = false;

        // Carregar faturas
        await RefreshDocuments();
    }

    private async Task RefreshDataAsync()
    {
        await RefreshCustomers();
        await RefreshSeries();
    }

    private async Task RefreshCustomers()
    {
        var customers = await _customerService.GetAllAsync();
        // The selection is remembered by id because the reloaded list holds new instances. It is
        // nulled before Clear and restored only if a customer with the same id comes back;
        // otherwise it stays null.
        var selectedCustomerId = SelectedCustomer?.Id;
        SelectedCustomer = null;
        Customers.Clear();
        foreach (var customer in customers)
        {
            Customers.Add(customer);
        }
        if (selectedCustomerId != null)
        {
            SelectedCustomer = Customers.FirstOrDefault(s => s.Id == selectedCustomerId);
        }
    }

    private async Task RefreshSeries()
    {
        var series = await _seriesService.GetAllAsync();
        var selectedSeriesId = SelectedSeries?.Id;
        // Both this null assignment and the restore below raise OnSelectedSeriesChanged, which
        // starts a document refresh unless _suppressSeriesRefresh is set.
        SelectedSeries = null;
        Series.Clear();
        foreach (var serie in series)
        {
            Series.Add(serie);
        }
        if (selectedSeriesId != null)
        {
            SelectedSeries = Series.FirstOrDefault(s => s.Id == selectedSeriesId);
        }
    }

    private async Task RefreshDocuments()
    {
        // Both selections are required; if either is missing, the document list is simply emptied.
        if (SelectedSeries == null || SelectedCustomer == null)
        {
            Documents.Clear();
            return;
        }
        // Lines and their products are loaded with each document, so RefreshDocumentLines can read
        // SelectedDocument.DocumentLines without another query.
        var includes = new[] { "DocumentLines", $"DocumentLines.Product" };
        DocumentFilter f = new()
        {
            DocumentTypeId = _ecDocumentType.Id!.Value,
            SeriesId = SelectedSeries!.Id,
            CustomerId = SelectedCustomer!.Id,
        };
        var documentsForSelectedSeriesAndCustomer = await _documentService.GetAllAsync(f, includes);
        Documents.Clear();
        foreach (var document in documentsForSelectedSeriesAndCustomer)
        {
            //verifica se o documento TEM linhas, se não tem, ignora
            if (document.DocumentLines == null || document.DocumentLines.Count == 0) continue;
            //verifica se todas as linhas do documento já foram previamente selecionadas, se todas estiverem selecionadas, ignora
            if (!_preSelectedIds.TryGetValue(document.Id!.Value, out var preSelectedIdsForDocument) || preSelectedIdsForDocument.Count < document.DocumentLines.Count)
            {
                Documents.Add(document);
            }
        }
    }

    private async Task RefreshDocumentLines()
    {
        DocumentLines.Clear();
        if (SelectedDocument == null) return;
        if (SelectedDocument.DocumentLines == null) return;
        // A document that is absent from the map gets an empty list, so all of its lines are
        // offered.
        var preSelectedIdsForDocument = _preSelectedIds.GetValueOrDefault(SelectedDocument.Id!.Value) ?? [];
        foreach (var item in SelectedDocument.DocumentLines)
        {
            //se a fatura a ser selecionada tiver um registro pré selecionado, ignora
            if (!preSelectedIdsForDocument.Contains(item.Id!.Value))
            {
                // Every offered line starts selected, so Confirm becomes available as soon as a
                // document with at least one offered line is chosen.
                DocumentLines.Add(new SelectableItem<DocumentLine>(item, true));
            }
        }
        await Task.CompletedTask;
    }

    [RelayCommand]
    public async Task ToggleSelectAll()
    {
        // True when at least one line is unselected, so the toggle selects everything and clears
        // only when all lines are already selected. For example, 2 of 3 selected becomes 3 of 3,
        // and 3 of 3 becomes none. With no lines, All is true and nothing changes.
        bool allSelected = !DocumentLines.All(dl => dl.IsSelected);
        foreach (var item in DocumentLines)
        {
            item.IsSelected = allSelected;
        }
        await Task.CompletedTask;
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
        if (SelectedDocument == null) return;

        #region Aplica a seleção das linhas
        bool hasSelectedLines = DocumentLines.Any(dl => dl.IsSelected);
        if (!hasSelectedLines)
        {
            return;
        }
        var selectedLineIds = DocumentLines
            .Where(dlm => dlm.IsSelected)
            .Select(dlm => dlm.Item.Id)
            .ToList();
        // Overwrites the document's own line list with the chosen lines only, changing the same
        // instance held in Documents, and that instance is then passed through RequestClose.
        SelectedDocument.DocumentLines = SelectedDocument.DocumentLines
            .Where(dl => selectedLineIds.Contains(dl.Id!.Value))
            .ToList();
        #endregion

        RequestClose?.Invoke(true, SelectedDocument);
        await Task.CompletedTask;
    }

    /// <summary>
    /// Repeats the early-return checks in Confirm. It is re-evaluated whenever DocumentLines
    /// changes or a line's IsSelected flag changes, including when a new document selection clears
    /// and refills the lines.
    /// </summary>
    private bool CanConfirm()
    {
        if (SelectedDocument == null) return false;
        bool hasSelectedLines = DocumentLines.Any(dl => dl.IsSelected);
        if (!hasSelectedLines)
        {
            return false;
        }
        return true;
    }

    partial void OnSelectedSeriesChanged(Series? oldValue, Series? newValue)
    {
        // Identical reassignments are ignored, and the refresh is started without being awaited.
        if (oldValue == newValue || _suppressSeriesRefresh) return;
        _ = RefreshDocuments();
    }

    /// <summary>
    /// Rebuilds DocumentLines on every change of document; a null document leaves the list empty.
    /// </summary>
    async partial void OnSelectedDocumentChanged(Document? value)
    {
        try
        {
            await RefreshDocumentLines();
        }
        catch
        {
            throw;
        }
    }
}
