/*
 * Backs a dialog for choosing an open shipping document, loading document types, series, customers
 * and open documents from their services. The constructor starts InitializeAsync without awaiting
 * it, so the lists fill after construction. Initialization first finds the document type coded EX,
 * then refreshes series, customers and documents concurrently, and only then applies the customer
 * and series passed in. Confirm hands the chosen document back through RequestClose with true;
 * Cancel sends false and null.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.DI.Infrastructure;
using Shared.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Shared.Client.ViewModels
{
    public partial class SearchOpenShippingsDialogViewModel : ObservableObject
    {
        private readonly ICustomerService _customerService;
        private readonly IDocumentService _documentService;
        private readonly IDocumentTypeService _documentTypeService;
        private readonly ISeriesService _seriesService;

        private List<DocumentType> _documentTypes = new();
        private DocumentType? _exDocumentType;
        private List<Series> _series = new();

        /// <summary>
        /// These are held until the lists are loaded, since the customer can only be matched
        /// against the loaded Customers.
        /// </summary>
        private Guid? _initialCustomerId;
        private Guid? _initialSeriesId;

        [ObservableProperty]
        public partial ObservableCollection<KeyValuePair<Guid?, string>> SeriesOptions { get; set; } = new();

        [ObservableProperty]
        public partial Guid? SelectedSeriesId { get; set; }

        [ObservableProperty]
        public partial ObservableCollection<Customer> Customers { get; set; } = new();

        [ObservableProperty]
        public partial Customer? SelectedCustomer { get; set; }

        [NotifyCanExecuteChangedFor(nameof(ConfirmCommand))]
        [ObservableProperty]
        public partial Document? SelectedDocument { get; set; }

        [ObservableProperty]
        public partial ObservableCollection<Document> Documents { get; set; } = new();


        public SearchOpenShippingsDialogViewModel(Guid? seriesId, Guid? customerId = null)
        {
            _customerService = ServiceLocator.GetRequiredService<ICustomerService>();
            _documentService = ServiceLocator.GetRequiredService<IDocumentService>();
            _documentTypeService = ServiceLocator.GetRequiredService<IDocumentTypeService>();
            _seriesService = ServiceLocator.GetRequiredService<ISeriesService>();
            _initialCustomerId = customerId;
            _initialSeriesId = seriesId;
            InitializeAsync();
        }

        private async Task InitializeAsync()
        {
            _documentTypes = await _documentTypeService.GetAllAsync();
            // First throws if no document type has code EX, and RefreshDocuments depends on this
            // value, so it must be set before the refreshes run.
            _exDocumentType = _documentTypes.First(dt => dt.Code == "EX");

            // The three refreshes run together; RefreshDocuments sees no selected customer or
            // series yet unless they were set earlier, so the documents loaded here are filtered
            // by type and open status only.
            await Task.WhenAll(RefreshSeries(), RefreshCustomers(), RefreshDocuments());
            if (_initialCustomerId != null)
                SelectedCustomer = Customers.FirstOrDefault(c => c.Id == _initialCustomerId);
            if (_initialSeriesId != null)
                SelectedSeriesId = _initialSeriesId;
        }

        public async Task RefreshSeries()
        {
            _series = await _seriesService.GetAllAsync();

            // The options are cleared after the await, so the old options stay visible while
            // series are fetched.
            SeriesOptions.Clear();
            foreach (var s in _series)
            {
                // Each option pairs the series Id with its display name.
                SeriesOptions.Add(new KeyValuePair<Guid?, string>(s.Id, s.Name));
            }
        }

        public async Task RefreshCustomers()
        {
            // Unlike RefreshSeries, this clears the list before the fetch.
            Customers.Clear();

            var customers = await _customerService.GetAllAsync();
            foreach (var c in customers)
            {
                Customers.Add(c);
            }
        }

        public async Task RefreshDocuments()
        {
            Documents.Clear();

            // Open EX documents, narrowed to the selected customer and series when one is chosen.
            var filter = new DocumentFilter()
            {
                DocumentTypeId = _exDocumentType!.Id!.Value,
                DocumentStatusId = DocumentStatus.OpenId,
                CustomerId = SelectedCustomer?.Id,
                SeriesId = SelectedSeriesId,
            };
            var documents = await _documentService.GetAllAsync(filter);
            foreach (var document in documents)
            {
                Documents.Add(document);
            }
        }


        [RelayCommand]
        private void Confirm()
        {
            // Without a selection Confirm does nothing, so the dialog stays open.
            if (SelectedDocument is null)
                return;

            RequestClose?.Invoke(true, SelectedDocument);
        }

        [RelayCommand]
        private void Cancel()
        {
            RequestClose?.Invoke(false, null);
        }

        public event Action<bool, Document?> RequestClose;
    }
}
