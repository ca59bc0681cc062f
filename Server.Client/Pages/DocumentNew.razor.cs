/*
 * Builds the page that creates a new warehouse document for the document type code in the route,
 * running on a terminal whose series must already be set. OnInitializedAsync loads the document
 * type, the "open" status and the location, carrier, driver and vehicle lists, then seeds
 * DocumentModel with type, series and status. BuildRenderTree draws a header, a form whose fields
 * depend on the type's OperationType, and Cancel/Confirm buttons. Choosing an origin rebuilds the
 * destination options, and the search dialogs fill supplier, customer or origin document. Confirm
 * checks the required fields per operation type, saves a clone of the model's entity with any
 * origin-document lines appended, and opens the saved document by its barcode.
 */
using System.ComponentModel;
using System.Text;
using CloneExtensions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using MudBlazor;
using Server.Client.Components;
using Server.Client.Dialogs;
using Server.Client.Services;
using Shared.Client.Interfaces;
using Shared.Common.Models;
using Shared.Util;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Data.ValueObjects;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Server.Client.Pages
{
    /// <summary>
    /// The route value fills DocTypeCode, which selects the DocumentType in OnInitializedAsync and
    /// is reused in every navigation this page makes.
    /// </summary>
    [Route("/Documents/{DocTypeCode}/new")]
    public class DocumentNew : ComponentBase
    {
        // Fields
        private Shared.Common.Models.DocumentModel DocumentModel = new Shared.Common.Models.DocumentModel();
        /// <summary>
        /// The validator is only used by ValidateHeader during Save; the per-field checks that
        /// enable Confirm are in ValidateFields.
        /// </summary>
        private Shared.Common.Validators.DocumentValidator _documentValidator = new Shared.Common.Validators.DocumentValidator();
        /// <summary>
        /// Product types feed SearchSupplier, whose filter carries every loaded product type id.
        /// </summary>
        private List<ProductType> _productTypes = new List<ProductType>();
        /// <summary>
        /// isSettingsOpen switches the header button between gear and close icons and shows
        /// SettingsComponent above the form.
        /// </summary>
        private bool isSettingsOpen;
        /// <summary>
        /// While isLoading is true, BuildRenderTree renders only the page title, so the form never
        /// reads DocumentModel.DocumentType before it is set.
        /// </summary>
        private bool isLoading = false;
        /// <summary>
        /// Maps each parent location to its stocked child locations, feeding the origin select with
        /// the parent shown as a disabled group header.
        /// </summary>
        public Dictionary<Location, List<Location>> OriginLocations { get; set; } = new Dictionary<Location, List<Location>>();
        /// <summary>
        /// Filled during initialization for Incoming documents and rebuilt by
        /// OnOriginLocationChanged for Internal and External ones.
        /// </summary>
        public Dictionary<Location, List<Location>> DestinationLocations { get; set; } = new Dictionary<Location, List<Location>>();
        public List<Carrier> Carriers { get; set; } = new List<Carrier>();
        public List<Driver> Drivers { get; set; } = new List<Driver>();
        public List<Vehicle> Vehicles { get; set; } = new List<Vehicle>();
        /// <summary>
        /// Set by the component reference capture while the settings panel is rendered.
        /// </summary>
        private SettingsComponent settingsComponent;
        /// <summary>
        /// Resolved once from DocTypeCode; before that, DocumentTitle reads it as null and renders
        /// just "Criar ".
        /// </summary>
        private DocumentType DocumentType;
        /// <summary>
        /// Held apart from DocumentModel and only used in Save, where its lines are fetched and
        /// copied into the new document.
        /// </summary>
        private Document OriginDocument;
        /// <summary>
        /// The status whose Code is "open", given to the new Document when DocumentModel is seeded.
        /// </summary>
        private DocumentStatus openDocumentStatus;

        // Services
        [Inject] private IVehicleService VehicleService { get; set; }
        [Inject] private ITerminalService TerminalService { get; set; }
        [Inject] private ISnackbar Snackbar { get; set; }
        [Inject] private ISupplierService SupplierService { get; set; }
        [Inject] private ISeriesService SeriesService { get; set; }
        [Inject] private IProductTypeService ProductTypeService { get; set; }
        [Inject] private IProductService ProductService { get; set; }
        [Inject] private IPackSpecProductService PackSpecProductService { get; set; }
        [Inject] private NavigationManager NavigationManager { get; set; }
        [Inject] private ILotTypeService LotTypeService { get; set; }
        [Inject] private ILotService LotService { get; set; }
        [Inject] private ILocationService LocationService { get; set; }
        [Inject] private LayoutService layoutService { get; set; }
        [Inject] private IJSRuntime JSRuntime { get; set; }
        [Inject] private IInventoryService InventoryService { get; set; }
        [Inject] private IHandlingUnitTypeService HandlingUnitTypeService { get; set; }
        [Inject] private IHandlingUnitService HandlingUnitService { get; set; }
        [Inject] private IEntityEventStore EntityEventStore { get; set; }
        [Inject] private IDriverService DriverService { get; set; }
        [Inject] private IDocumentTypeService DocumentTypeService { get; set; }
        [Inject] private IDocumentStatusService DocumentStatusService { get; set; }
        [Inject] private IDocumentService DocumentService { get; set; }
        [Inject] private IDialogService DialogService { get; set; }
        [Inject] private ICarrierService CarrierService { get; set; }
        [Inject] private IApiClient apiClient { get; set; }

        // Properties
        [Parameter] public string DocTypeCode { get; set; } = string.Empty;

        /// <summary>
        /// Called with true before the loading awaits and with false after them, so the surrounding
        /// layout shows a loader meanwhile.
        /// </summary>
        [CascadingParameter(Name = "ChangeLoaderVisibility")]
        public Action<bool> ChangeLoaderVisibility { get; set; }

        [CascadingParameter(Name = "OnTerminalSettingsClick")] // Nome explícito é preferível
        public required EventCallback<MouseEventArgs> OnTerminalSettingsClick { get; set; }

        [CascadingParameter(Name = "CurrentTerminal")] // Nome explícito é preferível
        public required Terminal CurrentTerminal { get; set; }


        /// <summary>
        /// Used both as the browser page title and as the header text.
        /// </summary>
        private string DocumentTitle
        {
            get { return "Criar " + DocumentType?.Description; }
        }

        /// <summary>
        /// Re-evaluated on every render to set the Confirm button's Disabled state.
        /// </summary>
        private bool CanConfirm
        {
            get { return ValidateFields(); }
        }

        // Lifecycle Methods
        private void GoBack()
        {
            // Returns to the document list of the same type, without a full page reload.
            NavigationManager.NavigateTo($"/scan-terminal/Documents/{DocTypeCode}", forceLoad: false,
                replace: false);
        }

        /// <summary>
        /// Each guard shows a snackbar and leaves early, so a missing type code, terminal or series
        /// never reaches the loading code.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {

            if (string.IsNullOrEmpty(DocTypeCode))
            {
                Snackbar.Add("Erro interno: Tipo de documento não definido",
                    Severity.Error,
                    c => c.SnackbarVariant = Variant.Filled);
                GoBack();
                return;
            }

            if (CurrentTerminal == null)
            {
                Snackbar.Add("Erro interno: Terminal não definido",
                    Severity.Error,
                    c => c.SnackbarVariant = Variant.Filled);
                GoBack();
                return;
            }

            if (CurrentTerminal.Series == null)
            {
                Snackbar.Add("Erro interno: Serie não definida",
                    Severity.Error,
                    c => c.SnackbarVariant = Variant.Filled);
                GoBack();
                return;
            }

            isLoading = true;
            // Loader visibility is changed through the cascaded callback, so this page needs a
            // parent that supplies ChangeLoaderVisibility.
            ChangeLoaderVisibility(true);

            _productTypes = await ProductTypeService.GetAllAsync();
            
            var documentTypes = await DocumentTypeService.GetAllAsync();
            // First throws when no document type has the route's code, so an unknown code stops
            // initialization here.
            DocumentType = documentTypes.First(dt => dt.Code == DocTypeCode);

            var documentStatuses = await DocumentStatusService.GetAllAsync();
            // First likewise throws if no status has the code "open".
            openDocumentStatus = documentStatuses.First(ds => ds.Code == "open");
            
            // The model wraps a fresh Document with only type, series and status set; the rest is
            // filled by the form.
            DocumentModel = new DocumentModel(new Document
            {
                DocumentType = DocumentType,
                Series = CurrentTerminal.Series,
                DocumentStatus = openDocumentStatus
            });

            // Only stocked locations are requested, with Parent included because the grouping
            // below reads it.
            var locations = await LocationService.GetAllAsync(filter: new LocationFilter { HasStock = true },
                includes: ["Parent"]);
            // Locations without a parent are dropped and the rest are grouped by parent id, keyed
            // by the first child's Parent object. Example: A1 and A2 under W1, B1 under W2 and an
            // unparented C give {W1: [A1, A2], W2: [B1]}.
            OriginLocations = locations
                .Where(l => l.Parent != null)
                .GroupBy(l => l.Parent.Id) 
                .Select(g => new { Parent = g.First().Parent, Children = g.ToList() })
                .ToDictionary(key => key.Parent, value => value.Children);

            Carriers = await CarrierService.GetAllAsync();
            Drivers = await DriverService.GetAllAsync();
            Vehicles = await VehicleService.GetAllAsync();

            // Outgoing documents get a default origin so the form starts with a usable value.
            if (DocumentModel.DocumentType.OperationType == OperationType.Outgoing)
            {
                var allOriginLocations = OriginLocations.SelectMany(l => l.Value).ToList();
                // Takes the first child location able to store finished products, else the first
                // child location, else null when no grouped location exists; order follows the
                // grouped dictionary.
                DocumentModel.OriginLocation = allOriginLocations.FirstOrDefault(l => l.CanStoreFinishedProducts) ?? allOriginLocations.FirstOrDefault();
            }
            
            // Incoming documents choose only a destination, so their options come from the same
            // stocked, parented locations and are never cleared by an origin change.
            if (DocumentModel.DocumentType.OperationType == OperationType.Incoming)
            {
                
                var allDestinationLocations = await LocationService.GetAllAsync(filter: new LocationFilter { HasStock = true },
                    includes: ["Parent"]);
                DestinationLocations = allDestinationLocations
                    .Where(l => l.Parent != null)
                    .GroupBy(l => l.Parent.Id) 
                    .Select(g => new { Parent = g.First().Parent, Children = g.ToList() })
                    .ToDictionary(key => key.Parent, value => value.Children);
            }

            // Subscribed only after the model is fully seeded, so the initial setup never runs the
            // handler.
            DocumentModel.PropertyChanged += DocumentModel_PropertyChanged;
            isLoading = false;
            ChangeLoaderVisibility(false);
        }
        
        /// <summary>
        /// Compares the property name as a string, so it reacts only when the model reports exactly
        /// "Customer".
        /// </summary>
        private void DocumentModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Customer" && DocumentModel.DocumentType.OperationType == OperationType.Outgoing)
            {
                // On Outgoing documents a new customer sets the delivery address to its first
                // address, or to null when it has none or no address list.
                DocumentModel.DeliveryCustomerAddress = DocumentModel.Customer?.CustomerAddresses?.FirstOrDefault();
            }
        }

        /// <summary>
        /// Called from the origin select after DocumentModel.OriginLocation has been set; for
        /// Outgoing documents it only clears the destination.
        /// </summary>
        private async Task OnOriginLocationChanged()
        {
            try
            {
                Console.WriteLine($"OnOriginLocationChanged - Document.OriginLocation: {DocumentModel.OriginLocation?.Name}");

                // Destination options and the chosen destination are cleared first, so clearing the
                // origin or choosing a new one never leaves a destination built for the previous origin.
                DestinationLocations = new Dictionary<Location, List<Location>>();
                DocumentModel.DestinationLocation = null;
                if (DocumentModel.OriginLocation == null)
                {
                    StateHasChanged();
                    return;
                }

                if (DocumentModel.DocumentType.OperationType == OperationType.Internal)
                {
                    // Internal moves stay under one parent: the query asks for stocked locations
                    // sharing the origin's ParentId.
                    var locations = await LocationService.GetAllAsync(filter: new LocationFilter
                        { ParentId = DocumentModel.OriginLocation.ParentId, HasStock = true }, includes: ["Parent"]);
                    // The origin itself is excluded. Example: origin A1 under W1 with siblings A2
                    // and A3 gives {W1: [A2, A3]}.
                    DestinationLocations = locations
                        .Where(l => l.Id != DocumentModel.OriginLocation.Id)
                        .GroupBy(l => l.Parent.Id)
                        .Select(g => new { Parent = g.First().Parent, Children = g.ToList() })
                        .ToDictionary(key => key.Parent, value => value.Children);
                    Console.WriteLine($"DestinationLocations.Count: {DestinationLocations.Count}");
                    StateHasChanged();
                    return;
                }

                if (DocumentModel.DocumentType.OperationType == OperationType.External)
                {
                    // External moves go to another parent, so all stocked locations are fetched
                    // and filtered below.
                    var locations = await LocationService.GetAllAsync(filter: new LocationFilter
                        { HasStock = true }, includes: ["Parent"]);
                    // Keeps parented locations whose ParentId differs from the origin's. Example:
                    // origin A1 under W1 gives {W2: [B1]} from W1 and W2 stock.
                    DestinationLocations = locations
                        .Where(l => l.Parent != null && l.ParentId != DocumentModel.OriginLocation.ParentId)
                        .GroupBy(l => l.Parent.Id)
                        .Select(g => new { Parent = g.First().Parent, Children = g.ToList() })
                        .ToDictionary(key => key.Parent, value => value.Children);
                    Console.WriteLine($"DestinationLocations.Count: {DestinationLocations.Count}");
                    StateHasChanged();
                }
            }
            catch (Exception e)
            {
                // Any failure while rebuilding destinations is shown as a snackbar; destinations
                // stay cleared as set above.
                Snackbar.Add($"Erro interno : {e.Message}",
                    Severity.Error,
                    c => c.SnackbarVariant = Variant.Filled);
            }
        }

        /// <summary>
        /// Opens a full-screen supplier search and stores the chosen supplier on the model.
        /// </summary>
        private async Task SearchSupplier()
        {
            var options = new DialogOptions
            {
                FullScreen = true,
            };

            // The search is limited to suppliers of the product types loaded at initialization.
            var supplierFilter = new SupplierFilter()
            {
                ProductTypeIds = _productTypes.Select(pt => pt.Id.Value).ToList()
            };
            
            
            var parameters = new DialogParameters<SupplierSearchDialog>
            {
                { o => o.SupplierFilter, supplierFilter }
            };
            
            var selectSupplierDialog = await DialogService.ShowAsync<SupplierSearchDialog>(null, parameters, options);
            
            var supplierResult = await selectSupplierDialog.Result;
            // A cancelled dialog or a result that is not a Supplier leaves the model unchanged.
            if (supplierResult == null || supplierResult.Data == null || supplierResult.Data is not Supplier)
                return;
            
            // Only the id is taken from the dialog; the supplier is fetched again with its product
            // types and laying houses included before going into the model.
            var supplierId = (supplierResult.Data as Supplier).Id.Value;
            string[] includes = [nameof(Supplier.SupplierProductTypes), nameof(Supplier.SupplierLayingHouses)];
            var supplier = await SupplierService.FindByIdAsync(supplierId, includes);
            
            DocumentModel.Supplier = supplier;
        }

        private async Task SearchCustomer()
        {
            var options = new DialogOptions
            {
                FullScreen = true,
            };
            
            // Asks the dialog to include customer addresses, which the delivery-address select and
            // the PropertyChanged handler read.
            var parameters = new DialogParameters<CustomerSearchDialog>
            {
                { o => o.Includes, new[] { nameof(Customer.CustomerAddresses) } },
                { o => o.ShowHasPendingOrdersFilter, true }
            };
            
            var customerDialog = await DialogService.ShowAsync<CustomerSearchDialog>(null, parameters, options);
            var result = await customerDialog.Result;
            if (result == null || result.Data == null || result.Data is not Customer)
                return;

            // The Customer entity is wrapped in a CustomerModel before being stored on the
            // document model.
            DocumentModel.Customer = new CustomerModel(result.Data as Customer);
        }

        private async Task SearchOriginDocument()
        {
            var options = new DialogOptions
            {
                FullScreen = true,
            };
            
            // The current customer's entity, or null when none is chosen, is passed so the dialog
            // can search documents for that customer.
            var parameters = new DialogParameters<DocumentECSearchDialog>
            {
                { o => o.Customer, DocumentModel.Customer?.GetEntity() }
            };
            
            var originDocumentDialog = await DialogService.ShowAsync<DocumentECSearchDialog>(null, parameters, options);
            var result = await originDocumentDialog.Result;
            if (result == null || result.Data == null || result.Data is not Document)
                return;

            // The choice is only kept on the page; its lines are loaded and copied when Save runs.
            OriginDocument = result.Data as Document;
        }

        // General Methods
        protected void OpenSettings()
        {
            // StateHasChanged is called because the button handler only flips a field used during
            // rendering.
            isSettingsOpen = true;
            StateHasChanged();
        }

        protected void CloseSettings()
        {
            isSettingsOpen = false;
            StateHasChanged();
        }


        /// <summary>
        /// Shows the validator's reason in an error snackbar and returns false when the header is
        /// invalid.
        /// </summary>
        protected bool ValidateHeader(Document document)
        {
            var result = _documentValidator.ValidateHeader(document);
            if (!result.IsValid)
            {
                Snackbar.Add(result.Reason,
                    Severity.Error,
                    c => c.SnackbarVariant = Variant.Filled);

                return false;
            }

            return true;
        }

        private void Cancel()
        {
            GoBack();
        }

        /// <summary>
        /// Decides which fields must be set per operation type: Incoming needs supplier and
        /// destination, Outgoing origin and customer, Internal origin and destination, External
        /// those two plus driver and vehicle.
        /// </summary>
        private bool ValidateFields()
        {
            return DocumentModel.DocumentType.OperationType switch
            {
                var ot when ot == OperationType.Incoming => DocumentModel.Supplier != null &&
                                          DocumentModel.DestinationLocation != null,
                var ot when ot == OperationType.Outgoing => DocumentModel.OriginLocation != null &&
                                          DocumentModel.Customer != null,
                var ot when ot == OperationType.Internal => DocumentModel.OriginLocation != null &&
                                          DocumentModel.DestinationLocation != null,
                var ot when ot == OperationType.External => DocumentModel.OriginLocation != null &&
                                          DocumentModel.DestinationLocation != null &&
                                          DocumentModel.Driver != null &&
                                          DocumentModel.Vehicle != null,
                _ => throw new ArgumentOutOfRangeException()
            };
        }

        private async Task Confirm()
        {
            // Checked again here as well as through the button's Disabled state before saving.
            if (!ValidateFields())
                return;

            // A null result means Save already reported a problem, so the page stays open.
            var document = await Save();
            if (document == null)
                return;
            
            // Opens the saved document by the barcode in the service's result.
            NavigationManager.NavigateTo($"/scan-terminal/Documents/{DocTypeCode}/{document.Barcode}", forceLoad: false, replace: false);
        }

        /// <summary>
        /// Returns the saved document, or null when the model is missing, the header is invalid or
        /// any step throws.
        /// </summary>
        protected async Task<Document?> Save()
        {
            try
            {
                if (DocumentModel == null)
                    return null;

                // Header validation and saving work on the result of GetClone, which is given
                // today's date and a non-null line list.
                var document = DocumentModel.GetEntity()
                    .GetClone();
                document.Date = DateTime.Today;
                document.DocumentLines ??= [];
                
                if (!ValidateHeader(document))
                    return null;

                // When an origin document was chosen, its lines are fetched with
                // DocumentUtil.DocumentEXIncludes and appended to the new document as fresh lines
                // that point back to their source.
                if (OriginDocument != null)
                {
                    var originDocument = await DocumentService.FindByIdAsync(OriginDocument.Id.Value, DocumentUtil.DocumentEXIncludes);
                    var lineNumber = 1;
                    foreach (var originalLine in originDocument.DocumentLines)
                    {
                        originalLine.OrderedQuantity = originalLine.Quantity;
                        originalLine.Quantity = 0;
                        originalLine.OriginDocumentId = originDocument.Id;
                        // The old line number must be read into OriginDocumentLineNumber before
                        // LineNumber is overwritten on the next line.
                        originalLine.OriginDocumentLineNumber = originalLine.LineNumber;
                        originalLine.LineNumber = lineNumber;
                        // Likewise the old Id is copied to OriginDocumentLineId before Id is
                        // cleared.
                        originalLine.OriginDocumentLineId = originalLine.Id;
                        originalLine.Id = null;
                        
                        document.DocumentLines.Add(originalLine);

                        lineNumber++;
                    }
                }

                var result = await DocumentService.SaveDocumentAsync(document);

                return result;
            }
            catch (Exception ex)
            {
                // The full message and stack trace go to the browser console through JS interop.
                await JSRuntime.InvokeVoidAsync("console.error", $"[Save Error] {ex.Message}\n{ex.StackTrace}");
                // Walks the InnerException chain so the message box lists every nested message,
                // one per line.
                var sb = new StringBuilder(); while (ex != null) { sb.AppendLine(ex.Message); ex = ex.InnerException; }
                await DialogService.ShowMessageBox("Erro", "Erro: " + sb.ToString(), "OK");
                
                return null;
            }
        }

        // Rendering
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers are fixed literals so the renderer can match elements between
            // renders; an element that moves needs a new, unique number.
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, DocumentTitle)));
            builder.CloseComponent();

            // Only the page title is rendered until initialization finishes.
            if (isLoading)
                return;

            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "style", "height: 100%; background:black; font-size: 12px");
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "d-flex flex-column");
            builder.AddAttribute(7, "style", "height: 100%; width: 100%; max-width: 600px; margin: 0 auto; background:white");

            // Header
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "d-flex");
            builder.AddAttribute(10, "Style", "color: white; background:black");

            builder.OpenElement(11, "div");
            builder.OpenComponent<MudButton>(12);
            builder.AddComponentParameter(13, "Class", "rounded-0");
            // The back button goes through GoBack to the document list of this type.
            builder.AddComponentParameter(14, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, GoBack));
            builder.AddComponentParameter(15, "Style", "width: 48px; height: 48px; min-width:0");
            builder.AddAttribute(16, "ChildContent", (RenderFragment)(content =>
                content.AddMarkupContent(17, "<i class=\"fa-sharp fa-light fa-chevron-left\"></i>")));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(18, "div");
            builder.AddAttribute(19, "class", "d-flex flex-grow-1 px-1 flex-column justify-content-center");
            builder.AddAttribute(20, "style", "font-size: 11px; overflow: hidden;");
            builder.OpenElement(21, "div");
            builder.OpenElement(22, "div");
            builder.AddAttribute(23, "style", "text-align: center; color: white; font-weight: bold; font-style: italic;");
            builder.AddContent(24, DocumentTitle);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(25, "div");
            // The same header slot holds a close button when settings are open and a gear button
            // otherwise.
            if (isSettingsOpen)
            {
                builder.OpenComponent<MudButton>(26);
                builder.AddComponentParameter(27, "Class", "rounded-0");
                builder.AddComponentParameter(28, "Style", "width: 48px; height: 48px; min-width:0");
                builder.AddComponentParameter(29, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, CloseSettings));
                builder.AddAttribute(30, "ChildContent", (RenderFragment)(content =>
                    content.AddMarkupContent(31, "<i class=\"fa-sharp fa-light fa-xmark rounded-0\"></i>")));
                builder.CloseComponent();
            }
            else
            {
                builder.OpenComponent<MudButton>(32);
                builder.AddComponentParameter(33, "Class", "rounded-0");
                builder.AddComponentParameter(34, "Style", "width: 48px; height: 48px; min-width:0");
                builder.AddComponentParameter(35, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, OpenSettings));
                builder.AddAttribute(36, "ChildContent", (RenderFragment)(content =>
                    content.AddMarkupContent(37, "<i class=\"fa-sharp fa-light fa-gear rounded-0\"></i>")));
                builder.CloseComponent();
            }
            builder.CloseElement();
            builder.CloseElement();

            // Body
            builder.OpenElement(38, "div");
            builder.AddAttribute(39, "class", "relative d-flex flex-column flex-grow-1");
            builder.AddAttribute(40, "style", "overflow: hidden");

            if (isSettingsOpen)
            {
                builder.OpenComponent<SettingsComponent>(41);
                // The cascaded terminal-settings callback is passed on to the settings panel
                // unchanged.
                builder.AddComponentParameter(42, "OnTerminalSettingsClick", EventCallback.Factory.Create<MouseEventArgs>(this, OnTerminalSettingsClick));
                builder.AddComponentReferenceCapture(43, component => settingsComponent = (SettingsComponent)component);
                builder.CloseComponent();
            }

            builder.OpenElement(44, "div");
            builder.AddAttribute(45, "class", "relative d-flex flex-column flex-grow-1");
            builder.AddAttribute(46, "style", " overflow: auto");
            builder.OpenElement(47, "div");
            builder.AddAttribute(48, "class", "p-3 d-flex flex-column flex-grow-1");
            builder.AddAttribute(49, "style", "overflow: hidden; color: #E5E7EB; background:#1F2937;");
            // The field grid is built by BuildFields, which reads DocumentModel.DocumentType for
            // every field.
            if (DocumentModel != null)
            {
                builder.OpenComponent<MudGrid>(50);
                builder.AddAttribute(51, "ChildContent", (RenderFragment)BuildFields);
                builder.CloseComponent();
            }
            builder.CloseElement();
            builder.CloseElement();

            // Footer
            builder.OpenElement(52, "div");
            builder.AddAttribute(53, "class", "d-flex justify-content-between p-1");
            builder.AddAttribute(54, "style", "color: #E5E7EB; background:#1F2937;");
            // An empty div fills the left side so justify-content-between pushes the buttons
            // right.
            builder.AddMarkupContent(55, "<div></div>");
            builder.OpenElement(56, "div");

            builder.OpenComponent<MudButton>(57);
            builder.AddComponentParameter(58, "Color", Color.Primary);
            builder.AddComponentParameter(59, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Cancel));
            builder.AddAttribute(60, "ChildContent", (RenderFragment)(content => content.AddContent(61, "Cancelar")));
            builder.CloseComponent();

            builder.OpenComponent<MudButton>(62);
            builder.AddComponentParameter(63, "Color", Color.Primary);
            builder.AddComponentParameter(64, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Confirm));
            // Disabled follows ValidateFields, so the button enables once every required field for
            // the operation type is set.
            builder.AddComponentParameter(65, "Disabled", !CanConfirm);
            builder.AddAttribute(66, "ChildContent", (RenderFragment)(content => content.AddContent(67, "Confirmar")));
            builder.CloseComponent();

            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Each block renders the fields for some operation types; a field shown for several types
        /// appears once because the type conditions are checked per field group.
        /// </summary>
        private void BuildFields(RenderTreeBuilder builder)
        {
            if (DocumentModel.DocumentType.OperationType == OperationType.Incoming)
            {
                // The supplier field is read-only and opens the supplier search when clicked.
                RenderItem(builder, "Fornecedor", SearchField(SearchSupplier, field =>
                {
                    field.OpenElement(0, "div");
                    field.AddAttribute(1, "class", "d-flex justify-space-between cursor-pointer");
                    field.OpenElement(2, "span");
                    field.AddContent(3, DocumentModel.Supplier?.Name);
                    field.CloseElement();
                    field.AddMarkupContent(4, "<i class='fa-sharp fa-light fa-list' style=\"font-size: 22px\"></i>");
                    field.CloseElement();
                }));
            }

            if (DocumentModel.DocumentType.OperationType == OperationType.Outgoing ||
                DocumentModel.DocumentType.OperationType == OperationType.Internal ||
                DocumentModel.DocumentType.OperationType == OperationType.External)
            {
                // Setting the origin then awaiting OnOriginLocationChanged keeps the model value
                // in place before destinations are rebuilt.
                RenderItem(builder, "Armazem Origem", SelectField(DocumentModel.OriginLocation,
                    EventCallback.Factory.Create<Location>(this, async value =>
                    {
                        DocumentModel.OriginLocation = value;
                        await OnOriginLocationChanged();
                    }),
                    LocationItems(OriginLocations)));
            }

            if (DocumentModel.DocumentType.OperationType == OperationType.Internal ||
                DocumentModel.DocumentType.OperationType == OperationType.External ||
                DocumentModel.DocumentType.OperationType == OperationType.Incoming)
            {
                // Destination options are those most recently built into DestinationLocations.
                RenderItem(builder, "Armazem Destino", SelectField(DocumentModel.DestinationLocation,
                    EventCallback.Factory.Create<Location>(this, value => { DocumentModel.DestinationLocation = value; }),
                    LocationItems(DestinationLocations)));
            }

            if (DocumentModel.DocumentType.OperationType == OperationType.Outgoing)
            {
                RenderItem(builder, "Cliente", SearchField(SearchCustomer, field =>
                {
                    field.OpenElement(0, "div");
                    field.AddAttribute(1, "class", "d-flex justify-space-between cursor-pointer align-center");
                    field.OpenElement(2, "span");
                    field.AddContent(3, DocumentModel.Customer?.Name);
                    field.CloseElement();
                    field.AddMarkupContent(4, "<i class='fa-sharp fa-light fa-list' style=\"font-size: 20px\"></i>");
                    field.CloseElement();
                }));

                // The origin-document field shows the chosen document's barcode and a clear button
                // while one is chosen.
                RenderItem(builder, "Documento Origem", SearchField(SearchOriginDocument, field =>
                {
                    field.OpenElement(0, "div");
                    field.AddAttribute(1, "class", "d-flex justify-space-between cursor-pointer align-center");
                    field.OpenElement(2, "span");
                    field.AddContent(3, OriginDocument?.Barcode);
                    field.CloseElement();
                    field.OpenElement(4, "div");
                    field.AddAttribute(5, "class", "d-flex ");
                    if (OriginDocument != null)
                    {
                        field.OpenElement(6, "button");
                        // The clear button sets OriginDocument to null; prevent-default and
                        // stop-propagation keep its click from reaching the surrounding field,
                        // whose own click opens the search dialog.
                        field.AddAttribute(7, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, (MouseEventArgs e) => { OriginDocument = null; }));
                        field.AddEventPreventDefaultAttribute(8, "onclick", true);
                        field.AddEventStopPropagationAttribute(9, "onclick", true);
                        field.AddAttribute(10, "class", "mr-3");
                        field.AddMarkupContent(11, "<i class='fa-sharp fa-light fa-xmark' style=\"font-size: 20px\"></i>");
                        field.CloseElement();
                    }
                    field.AddMarkupContent(12, "<i class='fa-sharp fa-light fa-list ' style=\"font-size: 20px\"></i>");
                    field.CloseElement();
                    field.CloseElement();
                }));

                RenderItem(builder, "Morada Entrega", field =>
                {
                    field.OpenComponent<MudSelect<CustomerAddressModel>>(0);
                    // The address select stays disabled until the chosen customer has an address
                    // list.
                    field.AddComponentParameter(1, "Disabled", DocumentModel.Customer?.CustomerAddresses == null);
                    // ToStringFunc turns a null address into an empty string so the empty select
                    // shows no text.
                    field.AddComponentParameter(2, "ToStringFunc", new Func<CustomerAddressModel, string>(a => a?.Name ?? string.Empty));
                    field.AddComponentParameter(3, "Value", DocumentModel.DeliveryCustomerAddress);
                    field.AddComponentParameter(4, "ValueChanged", EventCallback.Factory.Create<CustomerAddressModel>(this, value => { DocumentModel.DeliveryCustomerAddress = value; }));
                    field.AddAttribute(5, "ChildContent", SelectItems(
                        DocumentModel.Customer?.CustomerAddresses ?? Enumerable.Empty<CustomerAddressModel>(),
                        customerAddress => customerAddress.Name));
                    field.CloseComponent();
                });

                RenderItem(builder, "Transportadora", SelectField(DocumentModel.Carrier,
                    EventCallback.Factory.Create<Carrier>(this, value => { DocumentModel.Carrier = value; }),
                    SelectItems(Carriers, carrier => carrier.Name)));

                RenderItem(builder, "Matrícula", field =>
                {
                    field.OpenComponent<MudTextField<string>>(0);
                    field.AddComponentParameter(1, "Variant", Variant.Text);
                    field.AddComponentParameter(2, "Value", DocumentModel.LicensePlate);
                    field.AddComponentParameter(3, "ValueChanged", EventCallback.Factory.Create<string>(this, value => { DocumentModel.LicensePlate = value; }));
                    field.CloseComponent();
                });
            }

            if (DocumentModel.DocumentType.OperationType == OperationType.Incoming)
            {
                RenderItem(builder, "Documento Fornecedor", field =>
                {
                    field.OpenComponent<MudTextField<string>>(0);
                    // Immediate pushes the typed supplier reference into the model on each change
                    // instead of waiting for the field to lose focus.
                    field.AddComponentParameter(1, "Immediate", true);
                    field.AddComponentParameter(2, "Value", DocumentModel.SupplierDocumentReference);
                    field.AddComponentParameter(3, "ValueChanged", EventCallback.Factory.Create<string>(this, value => { DocumentModel.SupplierDocumentReference = value; }));
                    field.CloseComponent();
                });
            }

            if (DocumentModel.DocumentType.OperationType == OperationType.External)
            {
                // Drivers and vehicles, required by ValidateFields for External documents, come
                // from the lists loaded at initialization.
                RenderItem(builder, "Motorista", SelectField(DocumentModel.Driver,
                    EventCallback.Factory.Create<Driver>(this, value => { DocumentModel.Driver = value; }),
                    SelectItems(Drivers, driver => driver.Name)));

                RenderItem(builder, "Viatura", SelectField(DocumentModel.Vehicle,
                    EventCallback.Factory.Create<Vehicle>(this, value => { DocumentModel.Vehicle = value; }),
                    SelectItems(Vehicles, vehicle => vehicle.Model)));
            }
        }

        /// <summary>
        /// Wraps one form field in a full-width grid item with its label text above it.
        /// </summary>
        private static void RenderItem(RenderTreeBuilder builder, string label, RenderFragment field)
        {
            builder.OpenComponent<MudItem>(0);
            builder.AddComponentParameter(1, "xs", 12);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(item =>
            {
                item.OpenComponent<MudText>(3);
                item.AddAttribute(4, "ChildContent", (RenderFragment)(text => text.AddContent(5, label)));
                item.CloseComponent();
                item.AddContent(6, field);
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Builds a read-only field whose click runs the given search method and whose body is the
        /// given content.
        /// </summary>
        private RenderFragment SearchField(Func<Task> onClick, RenderFragment content) => builder =>
        {
            builder.OpenComponent<MudField>(0);
            builder.AddComponentParameter(1, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, onClick));
            builder.AddComponentParameter(2, "readOnly", "true");
            builder.AddComponentParameter(3, "Variant", Variant.Text);
            builder.AddComponentParameter(4, "Adornment", Adornment.End);
            builder.AddAttribute(5, "ChildContent", content);
            builder.CloseComponent();
        };

        /// <summary>
        /// Builds a select bound to value with valueChanged as its change callback; the options
        /// come from items.
        /// </summary>
        private static RenderFragment SelectField<T>(T value, EventCallback<T> valueChanged, RenderFragment items) => builder =>
        {
            builder.OpenComponent<MudSelect<T>>(0);
            builder.AddComponentParameter(1, "Value", value);
            builder.AddComponentParameter(2, "ValueChanged", valueChanged);
            builder.AddAttribute(3, "ChildContent", items);
            builder.CloseComponent();
        };

        /// <summary>
        /// Renders one option per element, labelled by the text function, with the element itself
        /// as the option value.
        /// </summary>
        private static RenderFragment SelectItems<T>(IEnumerable<T> items, Func<T, object> text) => builder =>
        {
            foreach (var item in items)
            {
                builder.OpenComponent<MudSelectItem<T>>(0);
                builder.AddComponentParameter(1, "Value", item);
                builder.AddAttribute(2, "ChildContent", (RenderFragment)(content => content.AddContent(3, text(item))));
                builder.CloseComponent();
            }
        };

        /// <summary>
        /// For each parent, renders a disabled option styled as a group header, then one selectable
        /// option per child. Example: {W1: [A1, A2]} gives W1 (disabled), A1, A2.
        /// </summary>
        private static RenderFragment LocationItems(Dictionary<Location, List<Location>> locations) => builder =>
        {
            foreach (var (parentLocation, children) in locations)
            {
                builder.OpenComponent<MudSelectItem<Location>>(0);
                // Disabling the parent entry keeps a parent location from being chosen as the
                // value.
                builder.AddComponentParameter(1, "Disabled", true);
                builder.AddComponentParameter(2, "Class", "select-group");
                builder.AddAttribute(3, "ChildContent", (RenderFragment)(content => content.AddContent(4, parentLocation.Name)));
                builder.CloseComponent();

                foreach (var location in children)
                {
                    builder.OpenComponent<MudSelectItem<Location>>(5);
                    builder.AddComponentParameter(6, "Value", location);
                    builder.AddAttribute(7, "ChildContent", (RenderFragment)(content => content.AddContent(8, location.Name)));
                    builder.CloseComponent();
                }
            }
        };
    }
}
