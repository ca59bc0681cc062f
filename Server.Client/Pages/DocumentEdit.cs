/*
 * Runs a Blazor page where a terminal user edits a warehouse document, found by the document type
 * code and barcode in the route. On start it checks the route values and the cascaded terminal,
 * loads lookup data in parallel (document type, statuses, pallet handling unit type, lot types),
 * subscribes to LayoutService text input and loads the document with its lines and allocations.
 * Each scanned or typed code goes through ProcessBarcode, which picks a lookup strategy from the
 * document's operation type. Those strategies end in LoadProductAsync or TrySetLot, which add or
 * change allocations and keep each line's Quantity equal to the sum of its allocations. Save
 * clones the model, stamps status, date and locations, validates, persists and reloads from the
 * server. SaveAndClose, CancelDocument and SaveAndTransit wrap Save with confirmations and, where
 * the terminal is configured for it, remote printing.
 */
using Blazored.LocalStorage;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using MudBlazor;
using Reporting;
using Server.Client.Components;
using Server.Client.Dialogs;
using Server.Client.Lib;
using Server.Client.Models;
using Server.Client.Services;
using Shared.Client.Interfaces;
using Shared.Common;
using Shared.Common.Models;
using Shared.Common.Services;
using Shared.Common.Validators;
using Shared.Data.Entities;
using Shared.Data.Enums;
using Shared.Data.Filters;
using Shared.Data.Models;
using Shared.Data.ValueObjects;
using Shared.Events.Interfaces;
using Shared.Interfaces;
using Shared.Services;
using CloneExtensions;
using System.Collections.ObjectModel;

namespace Server.Client.Pages
{
    [Route("/Documents/{DocTypeCode}/{Barcode}")]
    public partial class DocumentEdit : ComponentBase, IDisposable
    {

        /// <summary>
        /// Bound both as a component parameter and from the query string of the same name.
        /// </summary>
        [Parameter]
        [SupplyParameterFromQuery]
        public bool fromRF { get; set; }

        /// <summary>
        /// Supplied by an ancestor component; OnInitializedAsync invokes it with true before
        /// loading and false after, with no null check, so it must be cascaded.
        /// </summary>
        [CascadingParameter(Name = "ChangeLoaderVisibility")]
        public Action<bool> ChangeLoaderVisibility { get; set; }

        /// <summary>
        /// Route segment; it must equal the Code of an existing document type, otherwise the First
        /// call in RefreshDocumentTypes throws during initialization.
        /// </summary>
        [Parameter]
        public string DocTypeCode { get; set; } = string.Empty;

        /// <summary>
        /// Route segment naming the document to load; LoadDocumentAsync looks it up through
        /// FindByBarcodeAsync, and the titles display it.
        /// </summary>
        [Parameter]
        public string Barcode { get; set; } = string.Empty;

        [CascadingParameter(Name = "OnTerminalSettingsClick")]
        public required EventCallback<MouseEventArgs> OnTerminalSettingsClick { get; set; }

        /// <summary>
        /// Init is called once in OnInitializedAsync before any TryParse. TryParse yields an array
        /// that is empty when the text is not GS1; the parsing methods below expect each element to
        /// be an AI in parentheses, a space, then the value.
        /// </summary>
        [Inject]
        private Server.Client.Lib.GS1Encoder gs1Encoder { get; set; }

        [Inject] 
        private ITerminalService TerminalService { get; set; }

        [Inject]
        private ISnackbar Snackbar { get; set; }

        [Inject]
        private ISupplierService SupplierService { get; set; }

        [Inject]
        private ISeriesService SeriesService { get; set; }

        [Inject]
        private IProductService ProductService { get; set; }

        [Inject]
        private IPackSpecProductService PackSpecProductService { get; set; }

        [Inject]
        private ILotTypeService LotTypeService { get; set; }

        [Inject]
        private ILotService LotService { get; set; }

        [Inject]
        private ILocationService LocationService { get; set; }

        [Inject]
        private LayoutService LayoutService { get; set; }

        [Inject]
        private IInventoryService InventoryService { get; set; }

        [Inject]
        private IHandlingUnitTypeService HandlingUnitTypeService { get; set; }

        [Inject]
        private IHandlingUnitService HandlingUnitService { get; set; }

        [Inject]
        private IDocumentTypeService DocumentTypeService { get; set; }

        [Inject]
        private IDocumentStatusService DocumentStatusService { get; set; }

        [Inject]
        private IEntityEventStore EntityEventStore { get; set; }

        [Inject]
        private IDocumentService DocumentService { get; set; }

        [Inject]
        private IDialogService DialogService { get; set; }

        [Inject]
        private IJSRuntime JSRuntime { get; set; }

        [Inject]
        private NavigationManager NavigationManager { get; set; }

        [Inject]
        private IApiClient apiClient { get; set; }

        /// <summary>
        /// Must be cascaded with a non-null Series, or initialization stops and navigates back; its
        /// printer fields decide whether SaveAndClose and SaveAndTransit print remotely.
        /// </summary>
        [CascadingParameter(Name = "CurrentTerminal")]
        public required Terminal CurrentTerminal { get; set; }

        /// <summary>
        /// Shared by ValidateHeader and ValidateLines, which Save calls on a clone of the model
        /// before persisting.
        /// </summary>
        private DocumentValidator _documentValidator = new DocumentValidator();


        /// <summary>
        /// Only the route barcode, without the document type description that DocumentTitle adds.
        /// </summary>
        private string Title
        {
            get
            {
                return $"{this.Barcode}";
            }
        }


        /// <summary>
        /// Starts as an empty model so property getters that dereference it work before loading
        /// finishes; LoadDocumentAsync replaces the instance.
        /// </summary>
        private DocumentModel documentModel = new DocumentModel();

        /// <summary>
        /// Resolved from the route code by RefreshDocumentTypes, separately from
        /// documentModel.DocumentType; the Show* getters and SaveAndClose's print check read this
        /// field, while scanning logic reads the one on the model.
        /// </summary>
        private DocumentType DocumentType;

        /// <summary>
        /// Falls back to 0 when the model or its line collection is null.
        /// </summary>
        private int LineCount => this.documentModel?.DocumentLines?.Count() ?? 0;

        /// <summary>
        /// The line that lot scans, lot-only GS1 codes and deletion act on; set through
        /// SelectDocumentLine and cleared by DeleteSelectedDocumentLine.
        /// </summary>
        private DocumentLineModel? selectedLine;

        private bool isLoading;

        /// <summary>
        /// Its Id becomes the HandlingUnitTypeId of every local handling unit created when
        /// duplicating allocations or packing lines.
        /// </summary>
        private HandlingUnitType _palletHandlingUnitType;


        private bool DocIsNull => this.documentModel == null;

        /// <summary>
        /// A document with an Id shows the type description and barcode; one without an Id shows a
        /// create prompt with the type description.
        /// </summary>
        private string DocumentTitle
        {
            get
            {
                if (this.documentModel.Id.HasValue)
                {
                    return $"{this.DocumentType?.Description} {this.Barcode}";
                }

                return $"Criar {this.DocumentType?.Description}";
            }
        }

        /// <summary>
        /// Each of these is looked up by code in RefreshDocumentStatuses; finished is written by
        /// SaveAndClose, canceled by CancelDocument and in_transit by SaveAndTransit.
        /// </summary>
        private DocumentStatus canceledDocumentStatus;
        private DocumentStatus finishedDocumentStatus;
        private DocumentStatus openDocumentStatus;
        private DocumentStatus inTransitDocumentStatus;

        /// <summary>
        /// Hidden for type GT, which uses SaveAndTransit instead; otherwise shown only while the
        /// document status code is open or draft.
        /// </summary>
        private bool ShowSaveAndClose
        {
            get
            {
                // filter what we show for each status and doc type
                if (this.DocumentType.Code == "GT")
                {
                    return false;
                }

                if (this.documentModel.DocumentStatus?.Code == "open" || this.documentModel.DocumentStatus?.Code == "draft")
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Same rule as ShowSaveAndClose, plus the document must already have an Id, since an
        /// unsaved document has nothing to cancel.
        /// </summary>
        private bool ShowCancelDocument
        {
            get
            {
                if (this.DocumentType.Code == "GT")
                {
                    return false;
                }

                if (this.documentModel.Id.HasValue == false)
                {
                    return false;
                }

                if (this.documentModel.DocumentStatus?.Code == "open" || this.documentModel.DocumentStatus?.Code == "draft")
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// The complement of the first check in ShowSaveAndClose: only type GT gets the transit
        /// action.
        /// </summary>
        private bool ShowSaveAndTransit
        {
            get
            {
                // filter what we show for each status and doc type
                if (this.DocumentType.Code != "GT")
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Builds the scan prompt shown to the user. Example: an Outgoing document with no selected
        /// line gets the product-or-volume prompt; once a line whose product is lot-tracked is
        /// selected, the lot prompt wins whatever the operation type is.
        /// </summary>
        private string OperationDescription
        {
            get
            {
                if (this.documentModel.DocumentType == null)
                {
                    return string.Empty;
                }

                var description = "Leia Código do Produto";

                if (this.documentModel.DocumentType.OperationType == OperationType.Internal ||
                    this.documentModel.DocumentType.OperationType == OperationType.External ||
                    this.documentModel.DocumentType.OperationType == OperationType.Outgoing)
                {
                    description = "Leia Código do Produto/Volume";
                }

                if (this.selectedLine == null)
                {
                    return description;
                }

                if (this.selectedLine.Product?.StockTrackingType.Code == "lot")
                {
                    return "Leia Lote do Produto";
                }

                return description;
            }
        }

        /// <summary>
        /// Opens the terminal settings dialog full screen and returns the Terminal it closes with.
        /// It returns null when the dialog is cancelled or closes with any other data type; the
        /// caller decides what to do with the result.
        /// </summary>
        protected async Task<Terminal?> HandleTerminalSettingsClick()
        {
            var options = new DialogOptions { FullScreen = true };
            var parameters = new DialogParameters<TerminalSettingsDialog>();

            var result = await (await DialogService.ShowAsync<TerminalSettingsDialog>(null, parameters, options)).Result;

            if (result != null && result.Data != null && result.Data is Terminal terminal)
            {
                return terminal;
            }

            return null;
        }

        /// <summary>
        /// Adds an allocation to a line, in a way that depends on the operation type. Internal,
        /// External and Outgoing documents pick stock from the origin location and then go through
        /// LoadProductAsync. Incoming documents build a new allocation with a fresh lot and open
        /// the detail dialog. Lines without a product are ignored.
        /// </summary>
        protected async Task HandleAddDocumentLineAllocationClick(DocumentLineModel documentLineModel)
        {
            if (documentLineModel.Product == null)
            {
                return;
            }

            if (this.documentModel.DocumentType.OperationType == OperationType.External ||
                this.documentModel.DocumentType.OperationType == OperationType.Internal ||
                this.documentModel.DocumentType.OperationType == OperationType.Outgoing)
            {
                // Returns null when the document has no origin location or the user dismisses the
                // stock search, and in that case nothing is added.
                var stockLevel = await SearchStockLevel(documentLineModel.Product);

                if (stockLevel == null)
                {
                    return;
                }

                // Passes the chosen stock level's product, packaging, lot, handling unit and full
                // quantity; confirm is true, so an extra product on a document with ordered lines
                // still asks first.
                await LoadProductAsync(
                         stockLevel.Product.Id.Value,
                         stockLevel.ProductPackaging?.Id,
                         stockLevel.Lot,
                         stockLevel.HandlingUnit,
                         stockLevel.Quantity,
                         true);
                return;
            }

            if (this.documentModel.DocumentType.OperationType == OperationType.Incoming)
            {
                // The lot comes from CreateLotForProduct, so its lot type follows the product type
                // and its series is the document's series.
                var documentLineAllocation = new DocumentLineAllocation
                {
                    Product = documentLineModel.Product,
                    UOM = documentLineModel.UOM,
                    Lot = this.CreateLotForProduct(documentLineModel.Product)
                };

                var newDocumentLineAllocation = await this.ShowDocumentLineAllocationDetailDialog(documentLineAllocation, documentLineModel.GetEntity());

                if (newDocumentLineAllocation == null)
                {
                    return;
                }

                // Only an allocation confirmed in the dialog is added; dismissing it leaves the
                // line unchanged.
                documentLineModel.DocumentLineAllocations.Add(new DocumentLineAllocationModel(newDocumentLineAllocation));

                // A line's Quantity is always recomputed from its allocations rather than
                // incremented. Example: allocations of 10 and 5 give 15.
                documentLineModel.Quantity = documentLineModel.DocumentLineAllocations.Sum(dla => dla.Quantity);


                this.StateHasChanged();
            }
        }

        /// <summary>
        /// Copies a packed allocation onto a brand-new local pallet with a new lot, for receiving
        /// another pallet like one already entered. Allocations that came from an origin handling
        /// unit, or that have no destination unit, are left alone.
        /// </summary>
        protected async Task HandleDuplicateDocumentLineAllocationClick((DocumentLineModel documentLineModel, DocumentLineAllocationModel documentLineAllocationModel) data)
        {
            var (documentLineModel, documentLineAllocationModel) = data;

            // Allocations picked from existing stock volumes cannot be duplicated this way.
            if (documentLineAllocationModel.OriginHandlingUnit != null)
            {
                return;
            }

            // There has to be a destination pallet to model the new one on.
            if (documentLineAllocationModel.DestinationHandlingUnit == null)
            {
                return;
            }

            // Clone the allocation
            var clonedEntity = documentLineAllocationModel.GetEntity().GetClone();

            // Clear IDs to make it a new entity
            clonedEntity.Id = null;

            // Reset Destination Handling Unit to create a new one
            clonedEntity.DestinationHandlingUnit = null;

            // Find max Counter from LOCAL handling units (not in database yet)
            var maxCounter = this.HandlingUnits
                .Where(hu => hu.Id == null) // Only local ones without ID
                .Select(hu => (int?)hu.Counter)
                .Max() ?? 0;

            // Example: local units with Counters 1 and 3 give maxCounter 3, so the new unit gets
            // Counter 4 and label PAL0004. Units that already have an Id are ignored in numbering.
            // With no local units, Max over the empty int? sequence is null, which gives Counter 1
            // and PAL0001.
            const string PalletPrefix = "PAL";
            const string PalletFormat = "D4";

            // Only the type Id is set, not the HandlingUnitType object; the unit has no Id until
            // it is saved, which is what marks it as local for the counter query.
            var newHandlingUnit = new HandlingUnit()
            {
                HandlingUnitTypeId = this._palletHandlingUnitType.Id,
                Counter = maxCounter + 1,
                LabelCode = PalletPrefix + (maxCounter + 1).ToString(PalletFormat)
            };

            // Add it to the LOCAL HandlingUnits list
            this.HandlingUnits.Add(newHandlingUnit);

            // Link the new allocation to the new handling unit
            clonedEntity.DestinationHandlingUnit = newHandlingUnit;

            // Create NEW lot instead of cloning
            clonedEntity.Lot = this.CreateLotForProduct(documentLineModel.Product, clonedEntity.Lot?.SupplierLotCode);

            // Add to the UI line
            documentLineModel.DocumentLineAllocations.Add(new DocumentLineAllocationModel(clonedEntity));
            // The clone keeps the original quantity, so the line total grows by it. Example: a
            // line with one allocation of 40 becomes 80.
            documentLineModel.Quantity = documentLineModel.DocumentLineAllocations.Sum(dla => dla.Quantity);

            // The handler does nothing asynchronous, so it ends with a completed task to satisfy
            // the async Task signature.
            this.StateHasChanged();

            await Task.CompletedTask;
        }

        /// <summary>
        /// Opens the detail dialog on the existing allocation and, if it is confirmed, swaps in a
        /// new model built from the returned entity at the same position. The position matters
        /// because TrySetLot and the GS1 paths act on the last allocation.
        /// </summary>
        protected async Task HandleEditDocumentLineAllocationClick((DocumentLineModel documentLineModel, DocumentLineAllocationModel documentLineAllocationModel) data)
        {
            var (documentLineModel, documentLineAllocationModel) = data;

            var newDocumentLineAllocation = await this.ShowDocumentLineAllocationDetailDialog(documentLineAllocationModel.GetEntity(), documentLineModel.GetEntity());

            if (newDocumentLineAllocation == null)
            {
                return;
            }

            var index = documentLineModel.DocumentLineAllocations.IndexOf(documentLineAllocationModel);

            // If the allocation is no longer in the line, for example because it was removed while
            // the dialog was open, the edit is dropped.
            if (index == -1)
            {
                return;
            }

            documentLineModel.DocumentLineAllocations[index] = new DocumentLineAllocationModel(newDocumentLineAllocation);

            documentLineModel.Quantity = documentLineModel.DocumentLineAllocations.Sum(dla => dla.Quantity);

            this.StateHasChanged();
        }


        /// <summary>
        /// Opens the full-screen allocation editor with the document entity, the line entity, the
        /// allocation and the page's HandlingUnits list. Because List is a reference type, the
        /// dialog receives the same list instance that holds the local pallets. It returns the
        /// edited allocation, or null on cancel or other data.
        /// </summary>
        protected async Task<DocumentLineAllocation?> ShowDocumentLineAllocationDetailDialog(DocumentLineAllocation documentLineAllocation, DocumentLine documentLine)
        {
            var options = new DialogOptions { FullScreen = true };
            var parameters = new DialogParameters<DocumentLineAllocationDetailDialog>
            {
                { x => x.Document, this.documentModel.GetEntity() },
                { x => x.DocumentLine, documentLine },
                { x => x.DocumentLineAllocation, documentLineAllocation },
                { x => x.HandlingUnits, this.HandlingUnits }
            };

            var result = await (await DialogService.ShowAsync<DocumentLineAllocationDetailDialog>(null, parameters, options)).Result;

            if (result != null && result.Data != null && result.Data is DocumentLineAllocation updatedDocumentLineAllocation)
            {
                return updatedDocumentLineAllocation;
            }

            return null;
        }

        /// <summary>
        /// Lets the user choose a stock level for the product at the document's origin location;
        /// without an origin location there is nothing to search and it returns null.
        /// </summary>
        private async Task<StockLevel?> SearchStockLevel(Product product)
        {
            if (this.documentModel.OriginLocation == null)
            {
                return null;
            }

            var options = new DialogOptions { FullScreen = true };

            var filter = new InventoryFilter
            {
                ProductId = product.Id,
                LocationId = this.documentModel.OriginLocation.Id
            };
            var parameters = new DialogParameters<StockLevelSearchDialog>
            {
                { x => x.InventoryFilter, filter },
            };

            var result = await (await DialogService.ShowAsync<StockLevelSearchDialog>(null, parameters, options)).Result;

            if (result != null && result.Data != null && result.Data is StockLevel selectedStockLevel)
            {
                return selectedStockLevel;
            }

            return null;
        }

        /// <summary>
        /// Returns to the document list for the current type code; every error path during loading
        /// also ends here.
        /// </summary>
        private void GoBack()
        {
            this.NavigationManager.NavigateTo($"/scan-terminal/Documents/{this.DocTypeCode}");
        }

        /// <summary>
        /// Removes a line once its last allocation is deleted, but only for lines not ordered in
        /// advance. Ordered lines (OrderedQuantity above 0) stay even when empty, so the shortfall
        /// remains visible.
        /// </summary>
        void HandleDocumentLineAllocationDeleted(DocumentLineModel documentLine)
        {
            if (documentLine.OrderedQuantity > 0)
            {
                return;
            }
            if (documentLine.DocumentLineAllocations?.Count > 0)
            {
                return;
            }

            this.documentModel.DocumentLines.Remove(documentLine);
            this.StateHasChanged();
        }

        /// <summary>
        /// Each of the four guards shows an error and navigates back before any data loads, so
        /// later code can assume a type code, a barcode and a terminal with a series.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            if (string.IsNullOrEmpty(this.DocTypeCode))
            {
                this.Snackbar.Add("Erro interno: Tipo de documento não definido", Severity.Error,
                 c => c.SnackbarVariant = Variant.Filled);
                this.GoBack();
                return;
            }

            if (string.IsNullOrEmpty(this.Barcode))
            {
                this.Snackbar.Add("Erro interno: Referencia vazia", Severity.Error,
                 c => c.SnackbarVariant = Variant.Filled);
                this.GoBack();
                return;
            }

            if (this.CurrentTerminal == null)
            {
                this.Snackbar.Add("Erro interno: Terminal não definido", Severity.Error,
                 c => c.SnackbarVariant = Variant.Filled);
                this.GoBack();
                return;
            }

            if (this.CurrentTerminal.Series == null)
            {
                this.Snackbar.Add("Erro interno: Serie não definida", Severity.Error,
                 c => c.SnackbarVariant = Variant.Filled);
                this.GoBack();
                return;
            }


            // The local loading flag and the layout loader are switched on together and off again
            // once the document is loaded.
            this.isLoading = true;
            this.ChangeLoaderVisibility.Invoke(true);

            // Must run before any ProcessBarcode call can reach TryParse.
            this.gs1Encoder.Init();

            // The four lookups run in parallel and each writes its own field. A missing code makes
            // First throw, which faults initialization.
            await Task.WhenAll(
                this.RefreshDocumentTypes(),
                this.RefreshDocumentStatuses(),
                this.RefreshHandlingUnitTypes(),
                this.RefreshLotTypes()
                );

            // Subscribed only after the guards pass; Dispose removes the handler, and removing a
            // delegate that was never added has no effect.
            this.LayoutService.OnTextInputAction += HandleTextInputAction;

            // May navigate back itself when the barcode matches no document.
            await this.LoadDocumentAsync(this.Barcode);

            this.isLoading = false;
            this.ChangeLoaderVisibility.Invoke(false);
        }



        /// <summary>
        /// Loads every document type and keeps the one whose Code equals the route code; First
        /// throws InvalidOperationException when none matches.
        /// </summary>
        protected async Task RefreshDocumentTypes()
        {
            var documentTypes = await this.DocumentTypeService.GetAllAsync(null, false);

            this.DocumentType = documentTypes.First(dt => dt.Code == this.DocTypeCode);
        }

        /// <summary>
        /// The statuses canceled, finished, open and in_transit must all exist, or First throws.
        /// </summary>
        protected async Task RefreshDocumentStatuses()
        {
            var documentStatuses = await this.DocumentStatusService.GetAllAsync(null, false);

            this.canceledDocumentStatus = documentStatuses.First(ds => ds.Code == "canceled");
            this.finishedDocumentStatus = documentStatuses.First(ds => ds.Code == "finished");
            this.openDocumentStatus = documentStatuses.First(ds => ds.Code == "open");
            this.inTransitDocumentStatus = documentStatuses.First(ds => ds.Code == "in_transit");
        }

        protected async Task RefreshHandlingUnitTypes()
        {
            var handlingUnitTypes = await this.HandlingUnitTypeService.GetAllAsync(null, false);

            // Picks the pallet type by the HandlingUnitType.Pallet code constant; it is needed
            // before any duplicate or pack action.
            this._palletHandlingUnitType = handlingUnitTypes.First(hut => hut.Code == HandlingUnitType.Pallet);
        }

        protected async Task RefreshLotTypes()
        {
            // CreateLotForProduct reads this list to choose the lot type of new lots.
            this.LotTypes = await this.LotTypeService.GetAllAsync(null, false);
        }

        /// <summary>
        /// Declared async void to match the LayoutService event signature; it re-renders only when
        /// ProcessBarcode reports that the code was handled.
        /// </summary>
        private async void HandleTextInputAction(string text)
        {
            if (await this.ProcessBarcode(text))
            {
                this.StateHasChanged();
            }
        }



        /// <summary>
        /// Deletes the selected line unless it was ordered in advance, and clears the selection so
        /// later scans do not target a removed line.
        /// </summary>
        protected void DeleteSelectedDocumentLine()
        {

            if (this.selectedLine == null)
            {
                return;
            }

            if (this.selectedLine.OrderedQuantity > 0)
            {
                return;
            }

            // find the index of the selected line
            var index = this.documentModel.DocumentLines.IndexOf(selectedLine);

            if (index == -1)
            {
                return;
            }

            // remove the line
            this.documentModel.DocumentLines.RemoveAt(index);
            this.selectedLine = null;
        }

        /// <summary>
        /// Dot-separated navigation paths passed to FindByBarcodeAsync. The page relies on them
        /// being loaded, for example Product.StockTrackingType in lot checks,
        /// Supplier.SupplierProductTypes in AddProduct, and allocation handling units in
        /// LoadDocumentAsync.
        /// </summary>
        readonly string[] LoadDocumentIncludeProperties = new string[]
        {
            nameof(Document.Carrier),
            nameof(Document.Customer),
            $"{nameof(Document.Customer)}.{nameof(Customer.CustomerAddresses)}",
            $"{nameof(Document.Customer)}.{nameof(Customer.CustomerAddresses)}.{nameof(CustomerAddress.Country)}",
            nameof(Document.DeliveryCustomerAddress),
            nameof(Document.DestinationLocation),
            nameof(Document.DocumentLines),
            $"{nameof(Document.DocumentLines)}.{nameof(DocumentLine.Product)}",
            $"{nameof(Document.DocumentLines)}.{nameof(DocumentLine.Product)}.{nameof(Product.ProductPackagings)}",
            $"{nameof(Document.DocumentLines)}.{nameof(DocumentLine.Product)}.{nameof(Product.StockTrackingType)}",
            $"{nameof(Document.DocumentLines)}.{nameof(DocumentLine.Product)}.{nameof(Product.ProductType)}",
            $"{nameof(Document.DocumentLines)}.{nameof(DocumentLine.Product)}.{nameof(Product.UOM)}",
            $"{nameof(Document.DocumentLines)}.{nameof(DocumentLine.ProductPackaging)}",
            $"{nameof(Document.DocumentLines)}.{nameof(DocumentLine.UOM)}",
            $"{nameof(Document.DocumentLines)}.{nameof(DocumentLine.DocumentLineAllocations)}",
            $"{nameof(Document.DocumentLines)}.{nameof(DocumentLine.DocumentLineAllocations)}.{nameof(DocumentLineAllocation.DestinationHandlingUnit)}",
            $"{nameof(Document.DocumentLines)}.{nameof(DocumentLine.DocumentLineAllocations)}.{nameof(DocumentLineAllocation.Lot)}",
            $"{nameof(Document.DocumentLines)}.{nameof(DocumentLine.DocumentLineAllocations)}.{nameof(DocumentLineAllocation.OriginHandlingUnit)}",
            $"{nameof(Document.DocumentLines)}.{nameof(DocumentLine.DocumentLineAllocations)}.{nameof(DocumentLineAllocation.OriginLocation)}",
            $"{nameof(Document.DocumentLines)}.{nameof(DocumentLine.DocumentLineAllocations)}.{nameof(DocumentLineAllocation.Product)}",
            $"{nameof(Document.DocumentLines)}.{nameof(DocumentLine.DocumentLineAllocations)}.{nameof(DocumentLineAllocation.Product)}.{nameof(Product.ProductType)}",
            $"{nameof(Document.DocumentLines)}.{nameof(DocumentLine.DocumentLineAllocations)}.{nameof(DocumentLineAllocation.Product)}.{nameof(Product.StockTrackingType)}",
            $"{nameof(Document.DocumentLines)}.{nameof(DocumentLine.DocumentLineAllocations)}.{nameof(DocumentLineAllocation.UOM)}",
            nameof(Document.DocumentStatus),
            nameof(Document.DocumentType),
            nameof(Document.OriginLocation),
            nameof(Document.Series),
            nameof(Document.Supplier),
            $"{nameof(Document.Supplier)}.{nameof(Supplier.SupplierProductTypes)}",
            $"{nameof(Document.Supplier)}.{nameof(Supplier.SupplierLayingHouses)}"
        };

        /// <summary>
        /// Fetches the document with its related data and wraps it in a new model. It then replaces
        /// HandlingUnits with the destination units referenced by its allocations, so local units
        /// that were never saved are dropped. If the document is missing it shows an error and
        /// navigates back.
        /// </summary>
        protected async Task LoadDocumentAsync(string barcode)
        {
            var document = await this.DocumentService.FindByBarcodeAsync(barcode, this.LoadDocumentIncludeProperties);

            if (document == null)
            {
                this.Snackbar.Add("Erro interno: Documento não encontrado", Severity.Error,
                 c => c.SnackbarVariant = Variant.Filled);
                this.GoBack();
                return;
            }

            this.documentModel = new DocumentModel(document);

            // Allocation collections that are null count as empty; only allocations with a
            // destination unit Id contribute.
            List<Guid> handlingUnitIds = this.documentModel.DocumentLines
               .SelectMany(dl => dl.DocumentLineAllocations ?? new ObservableCollection<DocumentLineAllocationModel>())
               .Where(dla => dla.DestinationHandlingUnitId != null)
               .Select(dla => dla.DestinationHandlingUnitId!.Value)
               .ToList();

            this.HandlingUnits = await this.HandlingUnitService.GetByIdsAsync(handlingUnitIds);

            this.StateHasChanged();
        }

        /// <summary>
        /// Puts every allocation that has no destination unit, across all lines, into one new local
        /// pallet-type unit labelled PACK plus four digits. It uses the same local counter sequence
        /// as duplication. Example: with local unit counters up to 2, the label is PACK0003. When
        /// nothing is unpacked it only shows a warning.
        /// </summary>
        public async Task PackLines()
        {
            // Get unpacked document line allocations as flat list
            var unpackedDocumentLineAllocations = this.documentModel.DocumentLines
                .SelectMany(dl => dl.DocumentLineAllocations)
                .Where(dla => dla.DestinationHandlingUnit == null)
                .ToList();

            if (unpackedDocumentLineAllocations.Count() == 0)
            {
                this.Snackbar.Add("Não existem produtos para acondicionar", Severity.Warning,
            c => c.SnackbarVariant = Variant.Filled);
                return;
            }

            var maxCounter = this.HandlingUnits
                .Where(hu => hu.Id == null)
                .Select(hu => (int?)hu.Counter)
                .Max() ?? 0;

            HandlingUnit handlingUnit = new HandlingUnit
            {
                HandlingUnitTypeId = this._palletHandlingUnitType.Id,
                Counter = maxCounter + 1,
                LabelCode = $"PACK{maxCounter + 1:D4}",
            };

            this.HandlingUnits.Add(handlingUnit);

            // With exactly one unpacked allocation, the pack specs for its product are requested
            // together with their levels and materials.
            if (unpackedDocumentLineAllocations.Count() == 1)
            {
                var selectedProduct = unpackedDocumentLineAllocations.First().Product;

                // retrive pack specs to find a more sensible package type
                var includeProperties = new string[]
                {
                    "PackSpec",
                    "PackSpec.PackSpecLevels",
                    "PackSpec.PackSpecLevels.PackSpecMaterials"
                };

                var result = await this.PackSpecProductService.GetByProductIdAsync(selectedProduct.Id.Value, includeProperties);
            }

            // assign handling unit to all lines
            foreach (var documentLineAllocation in unpackedDocumentLineAllocations)
            {
                // All unpacked allocations share the same unit instance.
                documentLineAllocation.DestinationHandlingUnit = handlingUnit;
            }
        }

        private void HandleLineClick(DocumentLineModel documentLine)
        {
            this.SelectDocumentLine(documentLine);
        }

        /// <summary>
        /// Selecting the line that is already selected skips the re-render.
        /// </summary>
        private void SelectDocumentLine(DocumentLineModel documentLine)
        {
            if (selectedLine == documentLine) return;

            selectedLine = documentLine;
            this.StateHasChanged();
        }

        /// <summary>
        /// Toggled by OpenSettings and CloseSettings; HandleBarcodeKeyDown closes it before
        /// processing a code.
        /// </summary>
        bool isSettingsOpen = false;

        SettingsComponent settingsComponent;

        /// <summary>
        /// Acts only on Enter, checking both Code and Key. The input text is cleared only when
        /// processing succeeds, so a code that was not recognised stays on screen to be corrected.
        /// </summary>
        private async Task HandleBarcodeKeyDown((KeyboardEventArgs, string) parameters)
        {
            if (parameters.Item1.Code == "Enter" || parameters.Item1.Key == "Enter")
            {
                var barcodeText = parameters.Item2;

                this.CloseSettings();

                if (await this.ProcessBarcode(barcodeText))
                {
                    this.settingsComponent.BarcodeText = string.Empty;
                }
            }
        }

        protected void OpenSettings()
        {
            this.isSettingsOpen = true;
            this.StateHasChanged();
        }

        protected void CloseSettings()
        {
            this.isSettingsOpen = false;
            this.StateHasChanged();
        }

        /// <summary>
        /// Lookup order for Internal, External and Outgoing documents, all of which need an origin
        /// location. First the code is tried as a handling unit label, loading its single stock
        /// level at the origin in full. Then it is tried as a product barcode, then as a product
        /// reference, each with quantity 1.
        /// </summary>
        protected async Task<bool> TryLoadLocalProduct(string barcodeText)
        {
            if (this.documentModel.OriginLocation == null)
            {
                return false;
            }

            // Check if the barcode is a handling unit
            var handlingUnit = await this.HandlingUnitService.FindByLabelCodeAsync(barcodeText);

            if (handlingUnit != null)
            {
                var stockLevels = await this.InventoryService.GetStockLevelsAsync(new InventoryFilter
                {
                    HandlingUnitId = handlingUnit.Id.Value,
                    LocationId = this.documentModel.OriginLocation.Id.Value
                });

                // A unit holding zero or several stock levels at the origin is not loaded as a
                // volume; the code then falls through to the product lookups.
                if (stockLevels.Count == 1)
                {
                    var stockLevel = stockLevels.First();

                    await this.LoadProductAsync(
                        stockLevel.Product.Id.Value,
                         stockLevel.ProductPackaging?.Id,
                         stockLevel.Lot,
                         handlingUnit,
                         stockLevel.Quantity);
                    this.StateHasChanged();
                    return true;
                }
            }

            // Check if the barcode is a product barcode
            var product = await ProductService.FindByBarcodeAsync(barcodeText);
            if (product != null)
            {
                await this.LoadProductAsync(product.Id.Value, null, null, null, 1);
                return true;
            }

            // Check if the barcode is a product reference
            var productByReference = await this.ProductService.FindByReferenceAsync(barcodeText);
            if (productByReference != null)
            {
                await this.LoadProductAsync(productByReference.Id.Value, null, null, null, 1);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Handles GS1 codes for Outgoing documents. AI 02 supplies the GTIN, AI 10 the lot code
        /// and AI 37 the quantity, which defaults to 1. Each element is split on spaces: the first
        /// token with parentheses trimmed is the key and the second token is the value, so every
        /// element must contain a space. A repeated AI keeps its last value.
        /// </summary>
        protected async Task<bool> TryLoadLocalGS1Product(string[] hri)
        {
            var dict = new Dictionary<string, string>();

            foreach (string str in hri)
            {
                string[] trimmedArr = str.Split(' ');
                string key = trimmedArr[0].Trim(new char[] { '(', ')' });
                string value = trimmedArr[1];

                dict[key] = value;
            }

            // documentLine
            DocumentLineModel documentLine = this.selectedLine;
            // The last allocation of the selected line only decides whether a missing GTIN is
            // tolerated by the check below.
            DocumentLineAllocationModel documentLineAllocation = documentLine?.DocumentLineAllocations?.LastOrDefault();

            // --- Initialize variables to store parsed values ---
            string? gtin = dict.TryGetValue("02", out var gtinVal) && gtinVal != null ? gtinVal : string.Empty;
            // Stays 1 when AI 37 is absent or does not parse as a decimal.
            decimal lineQuantity = 1;
            string lotCode = dict.TryGetValue("10", out var lotCodeVal) && lotCodeVal != null ? lotCodeVal : string.Empty;

            if (dict.TryGetValue("37", out var ai37Text) && ai37Text != null && decimal.TryParse(ai37Text, out var ai37Quantity))
                lineQuantity = ai37Quantity;

            // Fails only when there is no GTIN and the selected line has no allocation either.
            if (documentLineAllocation == null && string.IsNullOrWhiteSpace(gtin))
            {
                this.Snackbar.Add($"AI 02 não encontrado", Severity.Warning, c => c.SnackbarVariant = Variant.Filled);
                return false;
            }

            // Documents with a supplier look the GTIN up among its products; outgoing documents
            // have none, so their AI 02 is looked up as a packaging GTIN.
            Product? selectedProduct = this.documentModel.SupplierId.HasValue
                ? await this.ProductService.FindBySupplierGTINAsync(this.documentModel.SupplierId.Value, gtin, ["ProductType"])
                : await this.ProductService.FindByPackagingGTINAsync(gtin, ["ProductType", "ProductPackagings"]);

            if (selectedProduct == null)
            {
                await this.ShowCodeNotFound();
                return false;
            }


            // The packaging is the product packaging whose GTIN equals the scanned one; if
            // packagings were not loaded or none matches, the id is null. The lot is always new,
            // carrying the scanned lot code as supplier lot code, and no handling unit is passed.
            await this.LoadProductAsync(selectedProduct.Id.Value, selectedProduct.ProductPackagings?.FirstOrDefault(pp => pp.GTIN == gtin)?.Id, this.CreateLotForProduct(selectedProduct, lotCode), null, lineQuantity);
            return true;
        }


        /// <summary>
        /// Handles GS1 codes for Incoming documents. AI 01 supplies the GTIN, AI 37 and then AI 30
        /// the quantity, AI 10 the lot code, and AI 15 a date parsed as six digits in yyMMdd form.
        /// Without a GTIN, a lot code is applied to the selected line's last allocation. With a
        /// GTIN, the product is found by packaging GTIN and loaded through LoadProductAsync.
        /// </summary>
        protected async Task<bool> TryLoadGS1Product(string[] hri)
        {
            // Convert array to dictionary
            var dict = new Dictionary<string, string>();

            foreach (string str in hri)
            {
                string[] trimmedArr = str.Split(' ');
                string key = trimmedArr[0].Trim(new char[] { '(', ')' });
                string value = trimmedArr[1];

                dict[key] = value;
            }

            // documentLine
            DocumentLineModel documentLine = this.selectedLine;
            DocumentLineAllocationModel documentLineAllocation = documentLine?.DocumentLineAllocations?.LastOrDefault();

            // --- Initialize variables to store parsed values ---
            string? gtin = string.Empty;
            string lotCode = string.Empty;
            // Zero means the barcode carried no quantity; the lot-only path then asks for one.
            decimal lineQuantity = 0;
            DateTime? bestByDate = null;


            if (dict.TryGetValue("01", out var gtinVal) && gtinVal != null)
                gtin = gtinVal;

            if (dict.TryGetValue("37", out var ai37Text) && ai37Text != null && decimal.TryParse(ai37Text, out var ai37Quantity))
                lineQuantity = ai37Quantity;

            // AI 30 is read after AI 37, so when both parse, AI 30's value wins.
            if (dict.TryGetValue("30", out var ai30Text) && ai30Text != null && decimal.TryParse(ai30Text, out var ai30Quantity))
                lineQuantity = ai30Quantity;

            if (dict.TryGetValue("10", out var lotCodeVal) && lotCodeVal != null)
                lotCode = lotCodeVal;

            // --- Safely handle date fields ---
            if (dict.TryGetValue("15", out var bestByDateStr) && bestByDateStr != null &&
                DateTime.TryParseExact(bestByDateStr, "yyMMdd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var bestDate))
                bestByDate = bestDate;


            if (documentLineAllocation == null && string.IsNullOrWhiteSpace(gtin))
            {
                this.Snackbar.Add($"AI 01/02 não encontrado", Severity.Warning, c => c.SnackbarVariant = Variant.Filled);
                return false;
            }
            Console.WriteLine($"TryLoadLocalGS1Product - gtin: {gtin}, lotCode: {lotCode}, lineQuantity: {lineQuantity}, bestByDate: {bestByDate}");

            // Lot-only path: it needs a lot code, an allocation on the selected line and a
            // lot-tracked product. Otherwise it shows the code-not-found error with sound.
            if (string.IsNullOrWhiteSpace(gtin))
            {
                if (string.IsNullOrWhiteSpace(lotCode))
                {
                    await this.ShowCodeNotFound();
                    return false;
                }

                if (documentLineAllocation == null)
                {
                    await this.ShowCodeNotFound();
                    return false;
                }
                // Apply lot to current document line allocation

                if (documentLineAllocation.Product.StockTrackingType.Code != "lot")
                {
                    await this.ShowCodeNotFound();
                    return false;
                }

                // The lot code must first match exactly one lot of the product by TradeLotCode;
                // zero or several stop with an error.
                var lotFilter = new LotFilter
                {
                    ProductId = documentLineAllocation.Product.Id,
                    TradeLotCode = lotCode
                };

                var lotsByTradeLotCode = await this.LotService.GetAllAsync(lotFilter);

                if (lotsByTradeLotCode.Count == 0)
                {
                    await this.ShowErrorWithSound($"Lote não encontrado");
                    return false;
                }

                if (lotsByTradeLotCode.Count > 1)
                {
                    await this.ShowErrorWithSound($"Mais do que um lote encontrado, contactar suporte tecnico");
                    return false;
                }

                // A second query then needs exactly one lot of the product whose Code equals the
                // scanned text; the lot applied comes from this query.
                var lotFilterWithCode = new LotFilter
                {
                    ProductId = documentLineAllocation.Product.Id,
                    Code = lotCode
                };

                var lotsByCode = await this.LotService.GetAllAsync(lotFilterWithCode);

                if (lotsByCode.Count == 0)
                {
                    await this.ShowErrorWithSound($"Lote não encontrado");
                    return false;
                }

                if (lotsByCode.Count > 1)
                {
                    await this.ShowErrorWithSound($"Mais do que um lote encontrado, contactar suporte tecnico");
                    return false;
                }

                var foundLot = lotsByCode.First();

                // If the user cancels the quantity dialog, lineQuantity stays 0 and the allocation
                // ends up with quantity 0.
                if (lineQuantity == 0)
                {
                    var quantity = await this.ShowQuantityDialog(1);
                    if (quantity.HasValue)
                    {
                        lineQuantity = quantity.Value;
                    }
                }

                // replace lot
                documentLineAllocation.Lot = foundLot;
                // The allocation quantity is replaced, not added to, and the line total is then
                // recomputed from all its allocations.
                documentLineAllocation.Quantity = lineQuantity;
                documentLine.Quantity = documentLine.DocumentLineAllocations.Sum(dla => dla.Quantity);
                this.StateHasChanged();
                return true;
            }

            // GTIN path: the product is found through a packaging GTIN, with its packagings
            // included so the matching packaging can be chosen below.
            Product? selectedProduct = await this.ProductService.FindByPackagingGTINAsync(gtin, ["ProductPackagings"]);

            if (selectedProduct == null)
            {
                await this.ShowCodeNotFound();
                return false;
            }

            Console.WriteLine($"productPackagings");

            foreach (var pp in selectedProduct.ProductPackagings ?? new List<ProductPackaging>())
            {
                Console.WriteLine($"pp: {pp.Name}");
            }

            var productPackaging = (selectedProduct.ProductPackagings ?? new List<ProductPackaging>()).FirstOrDefault(pp => pp.GTIN == gtin);

            Console.WriteLine($"productPackaging: {productPackaging?.Name}");

            // A lot is only looked up when AI 10 was present, and it must match exactly one lot by
            // Code. Without it the lot stays null, and LoadProductAsync creates a new lot if the
            // product is lot-tracked.
            Lot? relevantLot = null;
            if (!string.IsNullOrWhiteSpace(lotCode))
            {
                var lotFilter = new LotFilter
                {
                    ProductId = selectedProduct.Id,
                    Code = lotCode
                };

                var lotResult = await this.LotService.GetAllAsync(lotFilter);

                if (lotResult.Count == 0)
                {
                    await this.ShowErrorWithSound($"Lote não encontrado");
                    return false;
                }

                if (lotResult.Count > 1)
                {
                    await this.ShowErrorWithSound($"Mais do que um lote encontrado, contactar suporte tecnico");
                    return false;
                }

                relevantLot = lotResult.First();
            }


            // A quantity of 0 here means the barcode carried none; the allocation detail dialog in
            // LoadProductAsync is where it can be set.
            await this.LoadProductAsync(selectedProduct.Id.Value, productPackaging?.Id, relevantLot, null, lineQuantity);

            return true;
        }

        /// <summary>
        /// Opens a quantity dialog at the top of the screen, starting at 1, and returns the decimal
        /// it closes with, or null when it is cancelled or returns another type.
        /// </summary>
        private async Task<decimal?> ShowQuantityDialog(decimal defaultQuantity = 0)
        {
            var options = new DialogOptions { Position = DialogPosition.TopCenter };
            var parameters = new DialogParameters<QuantityDialog>
            {
                { x => x.Quantity, 1m },
            };

            var result = await (await DialogService.ShowAsync<QuantityDialog>(null, parameters, options)).Result;

            if (result != null && result.Data != null && result.Data is decimal quantity)
            {
                return quantity;
            }

            return null;
        }

        /// <summary>
        /// Builds an unsaved lot for the product. ProductType must be loaded: rawegg products get
        /// the hatchery lot type and all others purchased. The lot type is null if LotTypes has no
        /// such code. The series is the document's series, and a null supplier lot code becomes an
        /// empty string.
        /// </summary>
        protected Lot CreateLotForProduct(Product product, string? supplierLotCode = null)
        {
            var lotTypeCode = (product.ProductType.Code == "rawegg") ? "hatchery" : "purchased";

            var lotType = this.LotTypes.FirstOrDefault(lt => lt.Code == lotTypeCode);

            return new Lot
            {
                LotType = lotType,
                SeriesId = this.documentModel.SeriesId,
                Product = product,
                SupplierLotCode = supplierLotCode ?? string.Empty
            };
        }

        List<EggProductionSystem> EggProductionSystems = new List<EggProductionSystem>();
        List<LotType> LotTypes = new List<LotType>();
        /// <summary>
        /// Holds both the destination units loaded from the server and local units created on this
        /// page; local ones have a null Id and get counters from the Max queries above.
        /// </summary>
        List<HandlingUnit> HandlingUnits = new List<HandlingUnit>();

        /// <summary>
        /// Treats the code as a supplier lot code for the selected lot-tracked line. Example:
        /// allocations with lots A then B; scanning A reuses the first, scanning B reuses the last,
        /// and scanning C adds a new allocation because the last one already has B. The quantity
        /// entered is then added to that allocation.
        /// </summary>
        protected async Task<bool> TrySetLot(string barcodeText)
        {
            if (this.selectedLine == null || this.selectedLine.Product == null)
            {
                return false;
            }

            if (this.selectedLine.Product.StockTrackingType.Code != "lot")
            {
                // no change required
                return false;
            }


            // find the first line with the EAN
            DocumentLineAllocationModel? relevantDocumentLineAllocation = this.selectedLine.DocumentLineAllocations.FirstOrDefault(dla => dla.Lot?.SupplierLotCode == barcodeText);



            // Fallback: the last allocation is reused when its lot has the scanned code or no
            // supplier lot code yet, so the first scan fills in a lot-less allocation instead of
            // creating a new one.
            if (relevantDocumentLineAllocation == null)
            {
                var lastDocumentLineAllocation = this.selectedLine.DocumentLineAllocations.LastOrDefault();

                if (lastDocumentLineAllocation != null)
                {
                    // if the last line doesnt have a lot, then we set on this line
                    // if the last line has a lot and it is the same as the current line, then we set on this line
                    if (lastDocumentLineAllocation.Lot?.SupplierLotCode == barcodeText || string.IsNullOrWhiteSpace(lastDocumentLineAllocation.Lot?.SupplierLotCode))
                    {
                        relevantDocumentLineAllocation = lastDocumentLineAllocation;
                    }
                }
            }

            // we only add if we didnt find a line
            if (relevantDocumentLineAllocation == null)
            {
                // New allocations start at quantity 0 and get their quantity from the dialog
                // below.
                relevantDocumentLineAllocation = new DocumentLineAllocationModel
                {
                    Product = this.selectedLine.Product,
                    Quantity = 0,
                    UOM = this.selectedLine.UOM
                };
                this.selectedLine.DocumentLineAllocations.Add(relevantDocumentLineAllocation);
            }

            if (relevantDocumentLineAllocation.Lot == null)
            {
                relevantDocumentLineAllocation.Lot = CreateLotForProduct(this.selectedLine.Product, barcodeText);
            }

            // A lot without a Code has its supplier lot code overwritten with the scanned text; a
            // lot that has a Code keeps its supplier lot code.
            if (string.IsNullOrWhiteSpace(relevantDocumentLineAllocation.Lot.Code))
            {
                relevantDocumentLineAllocation.Lot.SupplierLotCode = barcodeText;
            }

            // A cancelled dialog adds 0, so the allocation is still created or relabelled, but its
            // quantity does not change.
            decimal lineQuantity = 0;

            var quantity = await this.ShowQuantityDialog(1);
            if (quantity.HasValue)
            {
                lineQuantity = quantity.Value;
            }

            // Calls a JavaScript function named playAudio to give an audible success cue.
            await this.JSRuntime.InvokeVoidAsync("playAudio", "audio/ping-82822.mp3");
            relevantDocumentLineAllocation.Quantity += lineQuantity;
            this.selectedLine.Quantity = this.selectedLine.DocumentLineAllocations.Sum(dla => dla.Quantity);

            this.StateHasChanged();

            return true;
        }

        /// <summary>
        /// Lookup chain for Incoming codes that are not GS1 and need a supplier on the document:
        /// supplier reference, then product barcode, then product reference. If none matches, the
        /// code is tried as a lot code through TrySetLot.
        /// </summary>
        protected async Task<bool> TryLoadSupplierProduct(string barcodeText)
        {
            if (this.documentModel.Supplier == null)
            {
                return false;
            }

            // Check if the barcode is a product supplier reference
            var product = await ProductService.FindBySupplierReferenceAsync(this.documentModel.Supplier.Id.Value, barcodeText);

            if (product == null)
            {
                product = await ProductService.FindByBarcodeAsync(barcodeText);
            }

            if (product == null)
            {
                product = await ProductService.FindByReferenceAsync(barcodeText);
            }

            if (product == null)
            {
                return await this.TrySetLot(barcodeText);
            }

            // Scanning the product of the selected line again keeps the selection and adds
            // nothing, so the next lot scans still target that line.
            if (this.selectedLine != null && this.selectedLine.ProductId == product.Id)
            {
                // if you read the same product as selected, maintain it.
                // this allows you to read many products from the same supplier carrier
                return true;
            }

            // A different product is loaded with quantity 1 and becomes the selected line.
            await this.LoadProductAsync(product.Id.Value, null, null, null, 1);

            return true;
        }

        protected async Task ShowCodeNotFound()
        {
            await this.ShowErrorWithSound("Codigo não encontrado");
        }

        /// <summary>
        /// Shows a filled error snackbar and plays the error sound through the same playAudio
        /// JavaScript function.
        /// </summary>
        protected async Task ShowErrorWithSound(string message)
        {
            this.Snackbar.Add(message, Severity.Error, c => c.SnackbarVariant = Variant.Filled);
            await this.JSRuntime.InvokeVoidAsync("playAudio", "audio/training-program-incorrect2-88735.mp3");
        }


        /// <summary>
        /// Routes a scanned code by operation type. Outgoing tries GS1 first and returns its result
        /// without falling back. Internal and External, and Outgoing codes that are not GS1, use
        /// TryLoadLocalProduct. Incoming tries GS1 and falls back to supplier lookups when that
        /// fails. Any other operation type re-renders and reports success.
        /// </summary>
        protected async Task<bool> ProcessBarcode(string barcodeText)
        {
            this.Snackbar.Add($"ProcessBarcode: {barcodeText}", Severity.Info,
                c => c.SnackbarVariant = Variant.Filled);

            // Without a document type and operation type no strategy can be chosen, so the code is
            // rejected.
            if (this.documentModel.DocumentType?.OperationType == null)
            {
                this.Snackbar.Add("OperationType is null", Severity.Error,
                 c => c.SnackbarVariant = Variant.Filled);
                return false;
            }

            if (this.documentModel.DocumentType.OperationType == OperationType.Internal ||
                this.documentModel.DocumentType.OperationType == OperationType.External ||
                this.documentModel.DocumentType.OperationType == OperationType.Outgoing
                )
            {
                if (this.documentModel.DocumentType.OperationType == OperationType.Outgoing)
                {
                    // Try GS1 parsing
                    var gs1Result = await this.gs1Encoder.TryParse(barcodeText);
                    if (gs1Result.Length > 0)
                    {
                        this.Snackbar.Add($"GS1", Severity.Info,
                 c => c.SnackbarVariant = Variant.Filled);
                        return await TryLoadLocalGS1Product(gs1Result);
                    }
                }

                // normal barcode loading
                return await this.TryLoadLocalProduct(barcodeText);
            }

            if (this.documentModel.DocumentType.OperationType == OperationType.Incoming)
            {
                // Try GS1 parsing
                var gs1Result = await this.gs1Encoder.TryParse(barcodeText);
                if (gs1Result.Length > 0)
                {
                    this.Snackbar.Add($"GS1", Severity.Info,
                 c => c.SnackbarVariant = Variant.Filled);
                    if (await this.TryLoadGS1Product(gs1Result))
                    {
                        return true;
                    }
                }

                this.Snackbar.Add($"NOT GS1", Severity.Info,
                 c => c.SnackbarVariant = Variant.Filled);

                // if no GS1, try supplier references / barcodes
                return await this.TryLoadSupplierProduct(barcodeText);
            }

            this.StateHasChanged();
            return true;
        }

        /// <summary>
        /// Adds one allocation for the product to the detail line with the same product and
        /// packaging; a null packaging only matches lines without a packaging. A missing line is
        /// created, after a confirmation when confirm is set and the document has ordered lines.
        /// The allocation detail dialog can then adjust it, and the line is selected at the end.
        /// </summary>
        protected async Task LoadProductAsync(Guid productId, Guid? productPackagingId, Lot lot, HandlingUnit originHandlingUnit, decimal quantity, bool confirm = true)
        {
            var selectedProduct = await ProductService.FindByIdAsync(productId, new string[] { "UOM", "ProductPackagings", "ProductType", "StockTrackingType" });

            if (selectedProduct == null)
            {
                return;
            }

            // get document line
            var documentLine = this.documentModel.DocumentLines.FirstOrDefault(dl => dl.Product?.Id == productId && dl.ProductPackaging?.Id == productPackagingId && dl.DocumentLineType == DocumentLineType.Detail);

            // if not found add product line
            bool insertLine = false;
            if (documentLine == null)
            {
                System.Console.WriteLine("documentLine is null");

                // if line is not found, check for existing lines that need to be completed, if none exist, just add the missing line.
                var hasPendingLines = this.documentModel.DocumentLines.Any(dl => dl.OrderedQuantity > 0);

                // Declining the extra-product confirmation returns before anything is added.
                if (confirm && hasPendingLines)
                {
                    var confirmAddLine = await DialogService.ShowMessageBox(
                        "Adicionar produto extra?",
                        $"O produto {selectedProduct.Name} não está reservado para este documento.\n Tem a certeza de que o quer adicionar??",
                        yesText: "Sim",
                        noText: "Não");

                    if (confirmAddLine.HasValue == false || confirmAddLine.Value == false)
                    {
                        return;
                    }


                }

                ProductPackaging? productPackaging = null;
                if (productPackagingId != null)
                {
                    productPackaging = (selectedProduct.ProductPackagings ?? new List<ProductPackaging>()).FirstOrDefault(pp => pp.Id == productPackagingId);
                }

                documentLine = new DocumentLineModel
                {
                    Product = selectedProduct,
                    ProductPackaging = productPackaging,
                    UOM = selectedProduct.UOM
                };
                insertLine = true;
            }

            // The same volume cannot be added twice. Example: scanning a pallet label again gives
            // the same product, lot code and origin unit Id, so it only shows a warning. A lot
            // that is null on both sides also counts as the same.
            if (originHandlingUnit != null && documentLine.DocumentLineAllocations.FirstOrDefault(dla => dla.ProductId == selectedProduct.Id && dla.Lot?.Code == lot?.Code && dla.OriginHandlingUnit?.Id == originHandlingUnit?.Id) != null)
            {
                this.Snackbar.Add("Volume já lido", Severity.Warning,
                 c => c.SnackbarVariant = Variant.Filled);
                return;
            }

            // Lot-tracked products always get a lot, a new one if none was supplied.
            if (selectedProduct.StockTrackingType.Code == "lot" && lot == null)
            {
                lot = this.CreateLotForProduct(selectedProduct);
            }

            // The destination unit is the origin unit, so a picked volume moves whole.
            DocumentLineAllocationModel newAllocation = new DocumentLineAllocationModel
            {
                Product = selectedProduct,
                Lot = lot,
                OriginHandlingUnit = originHandlingUnit,
                DestinationHandlingUnit = originHandlingUnit,
                Quantity = quantity,
                UOM = documentLine.UOM
            };

            // A dismissed dialog does not cancel the add; the allocation is kept as built here.
            var documentLineAllocation = await this.ShowDocumentLineAllocationDetailDialog(newAllocation.GetEntity(), documentLine.GetEntity());

            if (documentLineAllocation != null)
            {
                newAllocation = new DocumentLineAllocationModel(documentLineAllocation);
            }

            documentLine.DocumentLineAllocations.Add(newAllocation);
            documentLine.Quantity = documentLine.DocumentLineAllocations.Sum(dla => dla.Quantity);



            // A new line is added to the document only after it has its allocation, so a line
            // abandoned at the confirmation step never appears.
            if (insertLine)
            {
                this.documentModel.DocumentLines.Add(documentLine);
            }


            this.SelectDocumentLine(documentLine);
        }


        /// <summary>
        /// Opens a product search and adds the chosen product with quantity 0 and no confirmation.
        /// Incoming documents need a supplier and limit the search to its product types. Type EX
        /// limits it to the packaged egg type instead. Products already on a line are excluded.
        /// </summary>
        protected async Task AddProduct()
        {
            if (this.documentModel.DocumentType == null)
            {
                return;
            }


            List<Guid> productTypeIds = null;

            if (this.documentModel.DocumentType.OperationType == OperationType.Incoming)
            {
                if (this.documentModel.Supplier == null)
                {
                    return;
                }

                productTypeIds = this.documentModel.Supplier.SupplierProductTypes.Where(spt => spt.ProductTypeId != null).Select(spt => spt.ProductTypeId.Value).ToList();
            }

            if (this.documentModel.DocumentType.Code == "EX")
            {
                productTypeIds = new List<Guid>(1)
                {
                    ProductType.PackagedEggId,
                };
            }

            // Lines without a product are skipped, and Distinct keeps each product once in the
            // exclusion list.
            var excludedIds = this.documentModel.DocumentLines.Where(dl => dl.Product != null).Select(dl => dl.Product.Id.Value).Distinct().ToList();

            var productFilter = new ProductFilter()
            {
                ExcludedIds = excludedIds,
                ProductTypeIds = productTypeIds
            };

            var options = new DialogOptions { FullScreen = true };
            var parameters = new DialogParameters<ProductSearchDialog>
            {
                { x => x.ProductFilter, productFilter },
            };

            var result = await (await DialogService.ShowAsync<ProductSearchDialog>(null, parameters, options)).Result;

            if (result != null && result.Data != null && result.Data is Product product)
            {
                await this.LoadProductAsync(product.Id.Value, null, null, null, 0, false);
            }
        }

        /// <summary>
        /// Shows the validator's reason as an error snackbar and returns false, so Save can stop
        /// early.
        /// </summary>
        protected bool ValidateHeader(Document document)
        {
            var result = this._documentValidator.ValidateHeader(document);

            if (!result.IsValid)
            {
                this.Snackbar.Add(result.Reason, Severity.Error,
                         c => c.SnackbarVariant = Variant.Filled);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same pattern as ValidateHeader, but for the lines after allocation locations have been
        /// stamped.
        /// </summary>
        protected bool ValidateLines(Document document)
        {
            var result = this._documentValidator.ValidateLines(document);

            if (!result.IsValid)
            {
                this.Snackbar.Add(result.Reason, Severity.Error,
                         c => c.SnackbarVariant = Variant.Filled);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Persists a clone of the model, optionally with a new status, and returns the saved
        /// document, or null after showing why. Any exception is logged to the browser console and
        /// shown in a dialog together with its inner messages.
        /// </summary>
        protected async Task<Document?> Save(DocumentStatus? newDocumentStatus = null)
        {
            try
            {
                if (this.documentModel == null)
                {
                    return null;
                }

                // The clone is what gets stamped and sent, so a validation failure leaves the page
                // model unchanged.
                var document = this.documentModel.GetEntity().GetClone();

                if (newDocumentStatus != null)
                {
                    document.DocumentStatus = newDocumentStatus;
                    document.DocumentStatusId = newDocumentStatus.Id;
                }

                // The document date is always reset to today on save.
                document.Date = DateTime.Today;
                document.DocumentLines = document.DocumentLines ?? new List<DocumentLine>();

                // Lines without a product are dropped unless they are initial or final carrier
                // lines. Example: a line added by a search that never received a product is not
                // sent.
                document.DocumentLines = document.DocumentLines
                    .Where(dl => dl.DocumentLineType == DocumentLineType.FinalCarrier ||
                                 dl.DocumentLineType == DocumentLineType.InitialCarrier ||
                                 dl.Product != null)
                    .ToList();


                // The header is checked before locations are stamped, and the lines after, since
                // line validation may depend on those locations.
                if (!this.ValidateHeader(document))
                {
                    return null;
                }

                foreach (var documentLine in document.DocumentLines)
                {

                    foreach (var documentLineAllocation in documentLine.DocumentLineAllocations ?? new List<DocumentLineAllocation>())
                    {
                        // Location stamping by operation type: Internal and External set both
                        // origin and destination, Incoming only the destination, and Outgoing only
                        // the origin, all taken from the document header.
                        if (this.documentModel.DocumentType.OperationType == OperationType.Internal ||
                            this.documentModel.DocumentType.OperationType == OperationType.External)
                        {
                            documentLineAllocation.OriginLocation = this.documentModel.OriginLocation;
                        }

                        if (this.documentModel.DocumentType.OperationType == OperationType.Incoming ||
                            this.documentModel.DocumentType.OperationType == OperationType.Internal ||
                            this.documentModel.DocumentType.OperationType == OperationType.External)
                        {
                            documentLineAllocation.DestinationLocation = this.documentModel.DestinationLocation;
                        }

                        if (this.documentModel.DocumentType.OperationType == OperationType.Outgoing)
                        {
                            documentLineAllocation.OriginLocation = this.documentModel.OriginLocation;
                        }

                        // New lots that have no series object yet take the document's series.
                        if (documentLineAllocation.Lot != null && documentLineAllocation.Lot.Series == null)
                        {
                            documentLineAllocation.Lot.Series = document.Series;
                        }
                    }
                }

                if (!this.ValidateLines(document))
                {
                    return null;
                }

                // After saving, the document is reloaded by the saved barcode, which replaces
                // documentModel and HandlingUnits with the server's state, including newly
                // assigned Ids.
                var savedDocument = await this.DocumentService.SaveDocumentAsync(document);


                // load from server
                await this.LoadDocumentAsync(savedDocument.Barcode);

                return savedDocument;

            }
            catch (Exception ex)
            {
                // log JS
                await this.JSRuntime.InvokeVoidAsync("console.error", "[Save Error] " + ex.Message + "\n" + ex.StackTrace);

                // Walks the inner exception chain, one message per line, so the dialog shows the
                // root cause as well.
                var sb = new System.Text.StringBuilder();
                while (ex is not null)
                {
                    sb.AppendLine(ex.Message);
                    ex = ex.InnerException;
                }


                await this.DialogService.ShowMessageBox(
                    "Erro",
                    "Erro: " + sb.ToString());

                return null;
            }
        }

        /// <summary>
        /// Saves without changing the status and confirms with a dialog; a failed save has already
        /// reported its error.
        /// </summary>
        protected async Task SaveCurrent()
        {
            var result = await this.Save();

            if (result == null)
            {
                return;
            }

            await this.DialogService.ShowMessageBox("Successo", $"Documento Atualizado!", "OK");
        }

        /// <summary>
        /// Finishes the document. It warns when any line has less than its ordered quantity, for
        /// example 8 of 10. It saves with the finished status and, for Incoming types, prints
        /// pallet labels remotely when the terminal has a label printer terminal, printer and
        /// report. A print failure only shows an error, and the page still navigates back.
        /// </summary>
        protected async Task SaveAndClose()
        {
            Console.WriteLine("SaveAndClose");
            if (this.documentModel == null)
            {
                return;
            }


            if (!this.documentModel.DocumentLines.All(line => line.Quantity >= line.OrderedQuantity))
            {
                var confirmResult = await DialogService.ShowMessageBox(
                     "Atenção!",
                     "O documento não foi totalmente satisfeito!\nTem a certeza que quer fechar o documento?",
                     yesText: "Sim",
                     noText: "Não"
                 );

                if (confirmResult.HasValue == false || !confirmResult.Value)
                {
                    return;
                }
            }


            var result = await this.Save(this.finishedDocumentStatus);

            // just exit as error messages already shown
            if (result == null)
            {
                return;
            }

            // Uses the route-resolved DocumentType, not the one on the model.
            if (this.DocumentType.OperationType == OperationType.Incoming)
            {
                // remote print
                if (CurrentTerminal.PalletLabelPrinterTerminalId.HasValue &&
                    !string.IsNullOrWhiteSpace(CurrentTerminal.PalletLabelPrinter) &&
                    !string.IsNullOrWhiteSpace(CurrentTerminal.PalletLabelReport)
                    )
                {
                    try
                    {
                        Console.WriteLine("SaveAndClose - Printing");
                        // Prints one copy of the labels for the saved document's Id on the
                        // configured printer and report.
                        var printResult = await this.apiClient.Hub.Terminal_PrintLabelsAsync(CurrentTerminal.PalletLabelPrinterTerminalId.Value, result.Id.Value, CurrentTerminal.PalletLabelPrinter, CurrentTerminal.PalletLabelReport, numCopies: 1);

                        if (!printResult)
                        {
                            this.Snackbar.Add($"Ocorreu um erro ao imprimir as etiquetas", Severity.Error,
                 c => c.SnackbarVariant = Variant.Filled);
                        }
                    }
                    catch (Exception ex)
                    {
                        this.Snackbar.Add($"Erro impressão: {ex.Message}", Severity.Error,
                 c => c.SnackbarVariant = Variant.Filled);

                        await this.JSRuntime.InvokeVoidAsync("console.error", "[Print Error] " + ex.Message + "\n" + ex.StackTrace);
                    }
                }
            }

            // show success mesage
            await this.DialogService.ShowMessageBox("Successo", $"Documento Finalizado!", "OK");
            this.GoBack();
        }

        /// <summary>
        /// Asks for confirmation, then saves with the canceled status; the page only navigates back
        /// after a successful save.
        /// </summary>
        protected async Task CancelDocument()
        {
            if (this.documentModel == null)
            {
                return;
            }

            var confirmResult = await DialogService.ShowMessageBox(
                "Cancelar Documento",
                "Tem a certeza que quer cancelar o documento?",
                yesText: "Sim",
                noText: "Não"
            );

            if (confirmResult.HasValue == false || !confirmResult.Value)
            {
                return;
            }

            var result = await this.Save(this.canceledDocumentStatus);

            // just exit as error messages already shown
            if (result == null)
            {
                return;
            }

            // show success mesage
            await this.DialogService.ShowMessageBox("Successo", $"Documento Cancelado!", "OK");
            this.GoBack();
        }

        /// <summary>
        /// Same shortfall confirmation as SaveAndClose, but the in-transit status is set on the
        /// model itself, so it stays there even if Save returns null. Save is called without a
        /// status override.
        /// </summary>
        protected async Task SaveAndTransit()
        {
            if (this.documentModel == null)
            {
                return;
            }

            if (!this.documentModel.DocumentLines.All(line => line.Quantity >= line.OrderedQuantity))
            {
                var confirmResult = await DialogService.ShowMessageBox(
                     "Atenção!",
                     "O documento não foi totalmente satisfeito!\nTem a certeza que quer fechar o documento?",
                     yesText: "Sim",
                     noText: "Não"
                 );

                if (confirmResult.HasValue == false || !confirmResult.Value)
                {
                    return;
                }
            }
            this.documentModel.DocumentStatus = inTransitDocumentStatus;
            var result = await this.Save();

            // just exit as error messages already shown
            if (result == null)
            {
                return;
            }

            // remote print
            if (this.CurrentTerminal.DocumentPrinterTerminalId != null &&
                    !string.IsNullOrWhiteSpace(CurrentTerminal.DocumentPrinter) &&
                    !string.IsNullOrWhiteSpace(CurrentTerminal.DocumentReport)
                    )
            {
                // A configured document printer terminal, printer and report lead to one printed
                // copy of the saved document; print errors are reported but do not prevent the
                // success message and navigation.
                try
                {
                    var printResult = await this.apiClient.Hub.Terminal_PrintDocumentAsync(CurrentTerminal.DocumentPrinterTerminalId.Value, result.Id.Value, CurrentTerminal.DocumentPrinter, CurrentTerminal.DocumentReport, numCopies: 1);

                    if (!printResult)
                    {
                        this.Snackbar.Add($"Ocorreu um erro ao imprimir o documento", Severity.Error,
                 c => c.SnackbarVariant = Variant.Filled);
                    }
                }
                catch (Exception ex)
                {
                    this.Snackbar.Add($"Erro impressão: {ex.Message}", Severity.Error,
                 c => c.SnackbarVariant = Variant.Filled);

                    await this.JSRuntime.InvokeVoidAsync("console.error", "[Print Error] " + ex.Message + "\n" + ex.StackTrace);
                }
            }

            // show success mesage
            await this.DialogService.ShowMessageBox("Successo", $"Documento em Transito!", "OK");
            this.GoBack();
        }

        /// <summary>
        /// Detaches the scan handler so a disposed page no longer receives LayoutService text
        /// input.
        /// </summary>
        public void Dispose()
        {
            this.LayoutService.OnTextInputAction -= HandleTextInputAction;
        }

        /// <summary>
        /// A GTIN, quantity and lot code grouped together; all three properties are required when
        /// an instance is created.
        /// </summary>
        private class GS1Barcode
        {
            public required string Gtin { get; set; }
            public required decimal Quantity { get; set; }
            public required string LotCode { get; set; }
        }


    }
}
