/*
 * Lists the documents of one document type sent to a chosen warehouse on a chosen date, and
 * reprints the selected one with a fixed printer and report. Changing SelectedWarehouse or
 * SelectedDate reruns RefreshDocuments through the generated change hooks. The print command is
 * enabled only while a document is selected. Close raises RequestClose with false, while printing
 * leaves the dialog open.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Shared.Client.Services;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.DI.Infrastructure;
using Shared.Interfaces;

namespace Shared.Client.ViewModels
{
    public partial class ReprintDocumentViewModel : ObservableObject
    {
        private readonly IDocumentService _documentService;
        private readonly DocumentPrintingService _documentPrintingService;
        /// <summary>
        /// Its Id must be set, because RefreshDocuments reads Id!.Value, which throws when the id
        /// is null.
        /// </summary>
        private readonly DocumentType _documentType;
        private readonly string _printer;
        private readonly string _reportId;

        public event Action<bool>? RequestClose;
        [ObservableProperty]
        private List<Location>? warehouses;
        [ObservableProperty]
        private Location? selectedWarehouse;
        [ObservableProperty]
        private DateTime selectedDate = DateTime.Today;
        [ObservableProperty]
        private ObservableCollection<Document> documents = new ObservableCollection<Document>();
        /// <summary>
        /// NotifyCanExecuteChangedFor re-evaluates CanPrint each time the selection changes, so the
        /// print command enables and disables along with it.
        /// </summary>
        [ObservableProperty]
        [NotifyCanExecuteChangedFor(nameof(PrintCommand))]
        private Document? selectedDocument;

        public ReprintDocumentViewModel(DocumentType documentType, string printer, string reportId, List<Location> warehouses,Location? defaultWarehouse)
        {
            _documentService = ServiceLocator.GetRequiredService<IDocumentService>();
            _documentPrintingService = ServiceLocator.GetRequiredService<DocumentPrintingService>();

            _documentType = documentType;
            _printer = printer;
            _reportId = reportId;

            Warehouses = warehouses;
            // Setting SelectedWarehouse runs OnSelectedWarehouseChanged, which starts the one
            // refresh; with no default warehouse there is nothing to list.
            SelectedWarehouse = defaultWarehouse;
        }

        public async Task  RefreshDocuments()
        {
            // Clearing before the warehouse check leaves the list empty, not stale, when the
            // warehouse is cleared or has no Id.
            Documents.Clear();

            if (SelectedWarehouse?.Id == null)
                return;

            // For example, a warehouse with Id 5 and a SelectedDate of today return this type's
            // documents whose destination is location 5 for today.
            var items = await _documentService.GetAllAsync(new DocumentFilter
            {
                DocumentTypeId = _documentType.Id!.Value,
                DestinationLocationId = SelectedWarehouse.Id.Value,
                Date = SelectedDate
            });

            foreach (var item in items)
                Documents.Add(item);
        }

        [RelayCommand]
        private void Close()
        {
            RequestClose?.Invoke(false);
        }

        [RelayCommand(CanExecute = nameof(CanPrint))]
        private async Task Print()
        {
            // Guards direct calls; the command itself cannot execute without a selection.
            if (SelectedDocument == null)
                return;

            await _documentPrintingService.PrintDocument(SelectedDocument.Id!.Value, _printer, _reportId, 1);
        }

        async partial void OnSelectedWarehouseChanged(Location? oldValue, Location? newValue)
        {
            await RefreshDocuments();
        }

        /// <summary>
        /// The initial DateTime.Today comes from the field initializer, not the setter, so this
        /// hook does not fire during construction.
        /// </summary>
        async partial void OnSelectedDateChanged(DateTime oldValue, DateTime newValue)
        {
            await RefreshDocuments();
        }

        private bool CanPrint() => SelectedDocument != null;
    }
}
