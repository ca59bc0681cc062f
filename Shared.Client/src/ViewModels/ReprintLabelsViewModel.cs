/*
 * Lists the handling units on documents of one document type sent to a chosen warehouse on a
 * chosen date, and prints labels for the document behind the picked entry. Changing the warehouse
 * or the date runs RefreshHandlingUnits through the generated change handlers, which rebuild the
 * HandlingUnits collection from the document service. Each entry pairs a DocumentModel with one of
 * its handling units, so a document with several units appears several times. Print is enabled
 * only while an entry is selected, and closing is signalled to the view through RequestClose.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Shared.Client.Services;
using Shared.Common.Models;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.DI.Infrastructure;
using Shared.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace Shared.Client.ViewModels
{
    public partial class ReprintLabelsViewModel : ObservableObject
    {
        private readonly IDocumentService _documentService;
        private readonly DocumentPrintingService _documentPrintingService;
        private readonly DocumentType _documentType;
        private readonly string _printer;
        private readonly string _reportId;

        [ObservableProperty]
        public partial List<Location> Warehouses { get; set; }

        [ObservableProperty]
        public partial Location? SelectedWarehouse { get; set; }

        [ObservableProperty]
        public partial DateTime SelectedDate { get; set; } = DateTime.Today;


        [ObservableProperty]
        public partial ObservableCollection<KeyValuePair<DocumentModel, HandlingUnit>> HandlingUnits { get; set; } = new();

        /// <summary>
        /// Raises CanExecuteChanged on PrintCommand whenever the selection changes, so the view
        /// queries CanPrint again.
        /// </summary>
        [NotifyCanExecuteChangedFor(nameof(PrintCommand))]
        [ObservableProperty]
        public partial KeyValuePair<DocumentModel, HandlingUnit>? SelectedHandlingUnit { get; set; }

        /// <summary>
        /// Setting SelectedWarehouse here runs OnSelectedWarehouseChanged, which starts the one
        /// refresh, not awaited: the constructor returns before the list is loaded.
        /// </summary>
        public ReprintLabelsViewModel(DocumentType documentType, string printer, string reportId, List<Location> warehouses, Location defaultWarehouse)
        {
            _documentService = ServiceLocator.GetRequiredService<IDocumentService>();
            _documentPrintingService = ServiceLocator.GetRequiredService<DocumentPrintingService>();
            _documentType = documentType;
            _printer = printer;
            _reportId = reportId;
            Warehouses = warehouses;
            SelectedWarehouse = defaultWarehouse;
        }

        public async Task RefreshHandlingUnits()
        {
            // The list is emptied before the fetch is awaited, so the view shows no entries while
            // loading.
            HandlingUnits.Clear();
            // These navigation paths are loaded with each document so DocumentModel can work from
            // its lines and their allocations, down to each allocation's destination handling
            // unit, product, lot and UOM.
            var includes = new[]
            {
                nameof(Document.DocumentType),
                nameof(Document.OriginLocation),
                nameof(Document.DestinationLocation),
                nameof(Document.Driver),
                nameof(Document.Vehicle),
                nameof(Document.DocumentLines),
                $"{nameof(Document.DocumentLines)}.{nameof(DocumentLine.Product)}",
                $"{nameof(Document.DocumentLines)}.{nameof(DocumentLine.UOM)}",
                $"{nameof(Document.DocumentLines)}.{nameof(DocumentLine.DocumentLineAllocations)}",
                $"{nameof(Document.DocumentLines)}.{nameof(DocumentLine.DocumentLineAllocations)}.{nameof(DocumentLineAllocation.DestinationHandlingUnit)}",
                $"{nameof(Document.DocumentLines)}.{nameof(DocumentLine.DocumentLineAllocations)}.{nameof(DocumentLineAllocation.Product)}",
                $"{nameof(Document.DocumentLines)}.{nameof(DocumentLine.DocumentLineAllocations)}.{nameof(DocumentLineAllocation.Lot)}",
                $"{nameof(Document.DocumentLines)}.{nameof(DocumentLine.DocumentLineAllocations)}.{nameof(DocumentLineAllocation.UOM)}",
            };

            var handlingUnitPairs = new List<KeyValuePair<DocumentModel, HandlingUnit>>();
            // Requires a selected warehouse and Id values on it and on the document type; a null
            // warehouse or a null Id throws here.
            var filter = new DocumentFilter() { DocumentTypeId = _documentType.Id!.Value, DestinationLocationId = SelectedWarehouse!.Id!.Value, Date = SelectedDate };
            var documents = await _documentService.GetAllAsync(filter, includes);
            foreach (var document in documents)
            {
                var documentModel = new DocumentModel(document);
                foreach (var handlingUnit in documentModel.HandlingUnits)
                {
                    handlingUnitPairs.Add(new KeyValuePair<DocumentModel, HandlingUnit>(documentModel, handlingUnit));
                }
            }

            // Sorts by the document's barcode, highest first; the sort is stable, so the units of
            // one document stay together in the order DocumentModel listed them.
            handlingUnitPairs = handlingUnitPairs.OrderByDescending((x) => x.Key.Barcode).ToList();

            foreach (var handlingUnitPair in handlingUnitPairs)
            {
                HandlingUnits.Add(handlingUnitPair);
            }
        }

        [RelayCommand]
        private void Close()
        {
            // Signals close with false; nothing happens if no handler is attached.
            RequestClose?.Invoke(false);
        }

        private bool CanPrint() => SelectedHandlingUnit != null;

        [RelayCommand(CanExecute = nameof(CanPrint))]
        private async Task Print()
        {
            if (!SelectedHandlingUnit.HasValue)
                return;

            // Only the document's Id reaches the printing call; the handling unit half of the pair
            // is not passed.
            var selectedPair = SelectedHandlingUnit.Value;
            var selectedDocument = selectedPair.Key;

            await _documentPrintingService.PrintPalletLabels((Guid)selectedDocument.Id, _printer, _reportId, 1);
        }

        /// <summary>
        /// This is an async void handler, so the property setter starts the refresh without
        /// awaiting it, and exceptions from the refresh do not return to the setter's caller.
        /// </summary>
        async partial void OnSelectedWarehouseChanged(Location? oldValue, Location? newValue)
        {
            await RefreshHandlingUnits();
        }

        async partial void OnSelectedDateChanged(DateTime oldValue, DateTime newValue)
        {
            await RefreshHandlingUnits();
        }


        public event Action<bool> RequestClose;
    }
}
