/*
 * Edits a document's header in a MudBlazor dialog. It wraps the incoming Document in a
 * DocumentModel and loads stocked locations grouped by parent, plus drivers and vehicles. It then
 * shows only the fields that the document type's operation type uses. Choosing an origin location
 * rebuilds the destination list, and supplier and customer are picked through separate full-screen
 * search dialogs. Confirm stays disabled until ValidateFields passes for the current operation
 * type; confirming closes the dialog with the entity from DocumentModel.GetEntity(), while Cancel
 * closes it with no data. The render tree is built by hand in BuildRenderTree, and small helpers
 * produce the labelled grid items and the select inputs.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using Shared.Data.Entities;
using Shared.Data.ValueObjects;
using Shared.Interfaces;
using Server.Client.Dialogs;
using Shared.Data.Filters;
using Shared.Common.Models;

namespace Server.Client.Dialogs
{
    /// <summary>
    /// Builds its markup in C# through BuildRenderTree instead of Razor markup, so every frame and
    /// sequence number below is written out explicitly.
    /// </summary>
    public class DocumentHeaderDialog : ComponentBase
    {
        /// <summary>
        /// Instance of the hosting dialog, cascaded by MudBlazor; Cancel and Confirm close the
        /// dialog through it.
        /// </summary>
        [CascadingParameter]
        IMudDialogInstance MudDialog { get; set; } = default!;

        /// <summary>
        /// Source document for the header; OnInitializedAsync throws if it is null and otherwise
        /// copies it into DocumentModel.
        /// </summary>
        [Parameter]
        public required Document Document { get; set; }

        [Inject]
        private IVehicleService VehicleService { get; set; } = default!;

        [Inject]
        private ISnackbar Snackbar { get; set; } = default!;
        
        [Inject]
        private ISupplierService SupplierService { get; set; } = default!;
        
        [Inject]
        private ILocationService LocationService { get; set; } = default!;
        
        [Inject]
        private IDriverService DriverService { get; set; } = default!;

        [Inject] 
        private IDialogService DialogService { get; set; } = default!;
        

        /// <summary>
        /// Each key is a parent location and its value is that parent's stocked child locations;
        /// LocationSelect renders each key as a disabled group header followed by its children.
        /// </summary>
        public Dictionary<Location, List<Location>> OriginLocations { get; set; } = new();
        /// <summary>
        /// Filled at initialisation only for Incoming documents; for other types it starts empty
        /// and OnOriginLocationChanged rebuilds it whenever the origin changes.
        /// </summary>
        public Dictionary<Location, List<Location>> DestinationLocations { get; set; } = new();
        public List<Driver> Drivers { get; set; } = new();
        public List<Vehicle> Vehicles { get; set; } = new();
        
        /// <summary>
        /// Working copy that every field reads and writes; it is assigned in OnInitializedAsync
        /// before the first await, so the first render already has it.
        /// </summary>
        public required DocumentModel DocumentModel { get; set; }
        
        /// <summary>
        /// Evaluated on every render, so the Confirm button's Disabled state tracks the current
        /// selections.
        /// </summary>
        private bool CanConfirm => ValidateFields();

        /// <summary>
        /// Sequence numbers are fixed literals so Blazor's diff can match frames between renders;
        /// each optional field gets its own number (8 to 13), which keeps fields that appear or
        /// disappear from being confused with each other.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudBlazor.MudDialog>(0);
            builder.AddComponentParameter(1, "DefaultFocus", DefaultFocus.FirstChild);
            builder.AddAttribute(2, "TitleContent", (RenderFragment)(title =>
            {
                title.OpenComponent<MudText>(3);
                title.AddComponentParameter(4, "Align", Align.Center);
                title.CloseComponent();
            }));
            builder.AddAttribute(5, "DialogContent", (RenderFragment)(content =>
            {
                content.OpenComponent<MudGrid>(6);
                content.AddAttribute(7, "ChildContent", (RenderFragment)(grid =>
                {
                    // Fields shown per type, matching ValidateFields: Incoming shows supplier and
                    // destination; Outgoing shows origin and customer; Internal shows origin and
                    // destination; External shows origin, destination, driver and vehicle.
                    var operationType = DocumentModel.DocumentType.OperationType;

                    if (operationType == OperationType.Incoming)
                    {
                        RenderItem(grid, 8, "Fornecedor", SearchField(DocumentModel.Supplier?.Name, SearchSupplier));
                    }

                    if (operationType == OperationType.Outgoing || operationType == OperationType.Internal || operationType == OperationType.External)
                    {
                        // The origin callback first stores the new value and then awaits
                        // OnOriginLocationChanged, because that method reads OriginLocation to
                        // rebuild the destinations and clears any destination chosen earlier.
                        RenderItem(grid, 9, "Armazem Origem", LocationSelect(
                            DocumentModel.OriginLocation,
                            EventCallback.Factory.Create<Location>(this, async location =>
                            {
                                DocumentModel.OriginLocation = location;
                                await OnOriginLocationChanged();
                            }),
                            OriginLocations));
                    }

                    if (operationType == OperationType.Internal || operationType == OperationType.External || operationType == OperationType.Incoming)
                    {
                        // Options come from DestinationLocations, which is filled either at
                        // initialisation (Incoming) or after an origin is picked (Internal,
                        // External).
                        RenderItem(grid, 10, "Armazem Destino", LocationSelect(
                            DocumentModel.DestinationLocation,
                            EventCallback.Factory.Create<Location>(this, location =>
                            {
                                DocumentModel.DestinationLocation = location;
                            }),
                            DestinationLocations));
                    }

                    if (operationType == OperationType.Outgoing)
                    {
                        RenderItem(grid, 11, "Cliente", SearchField(DocumentModel.Customer?.Name, SearchCustomer));
                    }

                    if (operationType == OperationType.External)
                    {
                        // Options are the full Drivers and Vehicles lists loaded at
                        // initialisation, labelled by driver name and vehicle model respectively.
                        RenderItem(grid, 12, "Motorista", OptionSelect(
                            DocumentModel.Driver,
                            EventCallback.Factory.Create<Driver>(this, driver =>
                            {
                                DocumentModel.Driver = driver;
                            }),
                            Drivers,
                            driver => driver.Name));

                        RenderItem(grid, 13, "Viatura", OptionSelect(
                            DocumentModel.Vehicle,
                            EventCallback.Factory.Create<Vehicle>(this, vehicle =>
                            {
                                DocumentModel.Vehicle = vehicle;
                            }),
                            Vehicles,
                            vehicle => vehicle.Model));
                    }
                }));
                content.CloseComponent();
            }));
            builder.AddAttribute(14, "DialogActions", (RenderFragment)(actions =>
            {
                actions.OpenComponent<MudButton>(15);
                actions.AddComponentParameter(16, "Color", Color.Primary);
                // Callbacks are created with this component as receiver, so ComponentBase
                // re-renders it after each handler runs, and CanConfirm is recomputed after every
                // selection.
                actions.AddComponentParameter(17, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Cancel));
                actions.AddAttribute(18, "ChildContent", (RenderFragment)(text => text.AddContent(19, "Cancelar")));
                actions.CloseComponent();
                actions.AddMarkupContent(20, " ");
                actions.OpenComponent<MudButton>(21);
                actions.AddComponentParameter(22, "Color", Color.Primary);
                actions.AddComponentParameter(23, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Confirm));
                // Disabled is computed once per render from CanConfirm; Confirm still re-checks
                // the fields itself.
                actions.AddComponentParameter(24, "Disabled", !CanConfirm);
                actions.AddAttribute(25, "ChildContent", (RenderFragment)(text => text.AddContent(26, "Confirmar")));
                actions.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// OpenRegion gives each item its own sequence-number space, so the inner numbers 0 to 7
        /// can repeat across items, while the caller's sequence keeps the items apart.
        /// </summary>
        private static void RenderItem(RenderTreeBuilder builder, int sequence, string label, RenderFragment field)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<MudItem>(0);
            builder.AddComponentParameter(1, "xs", 12);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(item =>
            {
                item.OpenComponent<MudText>(3);
                item.AddAttribute(4, "ChildContent", (RenderFragment)(text => text.AddContent(5, label)));
                item.CloseComponent();
                item.AddMarkupContent(6, " ");
                item.AddContent(7, field);
            }));
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Renders a read-only field that shows the current name (empty when text is null) with a
        /// list icon; clicking anywhere on it runs onClick, which opens a search dialog.
        /// </summary>
        private RenderFragment SearchField(string? text, Func<Task> onClick) => builder =>
        {
            builder.OpenComponent<MudField>(0);
            // The callback targets this component, so after the search dialog closes and the model
            // is updated, the field re-renders showing the new name.
            builder.AddComponentParameter(1, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, onClick));
            builder.AddComponentParameter(2, "readOnly", "true");
            builder.AddComponentParameter(3, "Variant", Variant.Text);
            builder.AddComponentParameter(4, "Adornment", Adornment.End);
            builder.AddAttribute(5, "ChildContent", (RenderFragment)(field =>
            {
                field.OpenElement(6, "div");
                field.AddAttribute(7, "class", "d-flex justify-space-between cursor-pointer");
                field.OpenElement(8, "span");
                field.AddContent(9, text);
                field.CloseElement();
                field.AddMarkupContent(10, "<i class='fa-sharp fa-light fa-list' style=\"font-size: 22px\"></i>");
                field.CloseElement();
            }));
            builder.CloseComponent();
        };

        /// <summary>
        /// Group headers are disabled items with no Value, so only child locations can be selected;
        /// headers and children follow the dictionary's enumeration order.
        /// </summary>
        private static RenderFragment LocationSelect(Location? value, EventCallback<Location> valueChanged, Dictionary<Location, List<Location>> groups) => builder =>
        {
            builder.OpenComponent<MudSelect<Location>>(0);
            builder.AddComponentParameter(1, "Value", value);
            builder.AddComponentParameter(2, "ValueChanged", valueChanged);
            builder.AddAttribute(3, "ChildContent", (RenderFragment)(options =>
            {
                foreach (var (parentLocation, locations) in groups)
                {
                    options.OpenComponent<MudSelectItem<Location>>(4);
                    options.AddComponentParameter(5, "Disabled", true);
                    options.AddComponentParameter(6, "Class", "select-group");
                    options.AddAttribute(7, "ChildContent", (RenderFragment)(text => text.AddContent(8, parentLocation.Name)));
                    options.CloseComponent();

                    foreach (var location in locations)
                    {
                        options.OpenComponent<MudSelectItem<Location>>(9);
                        options.AddComponentParameter(10, "Value", location);
                        options.AddAttribute(11, "ChildContent", (RenderFragment)(text => text.AddContent(12, location.Name)));
                        options.CloseComponent();
                    }
                }
            }));
            builder.CloseComponent();
        };

        /// <summary>
        /// Generic single-select over items, where getText supplies each option's label; it is used
        /// for drivers and vehicles.
        /// </summary>
        private static RenderFragment OptionSelect<TItem>(TItem value, EventCallback<TItem> valueChanged, IEnumerable<TItem> items, Func<TItem, string?> getText) => builder =>
        {
            builder.OpenComponent<MudSelect<TItem>>(0);
            builder.AddComponentParameter(1, "Value", value);
            builder.AddComponentParameter(2, "ValueChanged", valueChanged);
            builder.AddAttribute(3, "ChildContent", (RenderFragment)(options =>
            {
                foreach (var item in items)
                {
                    options.OpenComponent<MudSelectItem<TItem>>(4);
                    options.AddComponentParameter(5, "Value", item);
                    options.AddAttribute(6, "ChildContent", (RenderFragment)(text => text.AddContent(7, getText(item))));
                    options.CloseComponent();
                }
            }));
            builder.CloseComponent();
        };

        /// <summary>
        /// The null check runs before any other work, so an invalid parameter fails before any
        /// service call is made.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            if (Document == null)
            {
                throw new Exception("Document is null");
            }

            DocumentModel = new DocumentModel(Document);

            // The "Parent" include is needed because the grouping below reads Parent.Id and uses
            // the Parent object as the dictionary key.
            var allLocations = await LocationService.GetAllAsync(new LocationFilter()
            {
                HasStock = true
            }, new[] {"Parent"});

            // Locations without a parent are dropped. Example: A1 and A2 under A plus B1 under B
            // give {A: [A1, A2], B: [B1]}; grouping is by Parent.Id, so the key is the Parent
            // instance of each group's first member.
            OriginLocations = allLocations.Where(l => l.Parent != null).GroupBy(l => l.Parent!.Id).ToDictionary(g=>g.First().Parent!, g=>g.ToList());
            
            // Drivers and vehicles are loaded for every document type, although only External
            // shows them.
            Drivers = await DriverService.GetAllAsync();
            Vehicles = await VehicleService.GetAllAsync();
            
            // Incoming documents have no origin to trigger OnOriginLocationChanged, so their
            // destination list is built here with the same query and grouping as the origins.
            if (DocumentModel.DocumentType.OperationType == OperationType.Incoming)
            {
                var locations = await LocationService.GetAllAsync(new LocationFilter()
                {
                    HasStock = true
                }, new[] { "Parent" });
                DestinationLocations = locations.Where(l => l.Parent != null).GroupBy(l => l.Parent!.Id).ToDictionary(g => g.First().Parent!, g => g.ToList());
            }
        }

        /// <summary>
        /// Clears the destination list and the chosen destination first, so a destination that
        /// belonged to the old origin cannot remain selected. For Outgoing no branch matches and
        /// the list stays empty. Any exception, such as a failed service call, is caught and shown
        /// as a snackbar instead of being thrown to the caller.
        /// </summary>
        private async Task OnOriginLocationChanged()
        {
            try
            {
                Console.WriteLine($"OnOriginLocationChanged - Document.OriginLocation: {DocumentModel.OriginLocation?.Name}");

                DestinationLocations = new Dictionary<Location, List<Location>>();
                DocumentModel.DestinationLocation = null;

                // Clearing the origin leaves the destinations empty, and only a re-render is
                // requested.
                if (DocumentModel.OriginLocation == null)
                {
                    StateHasChanged();
                    return;
                }

                if (DocumentModel.DocumentType.OperationType == OperationType.Internal)
                {
                    // Internal moves stay under the same parent, so the query filters by the
                    // origin's ParentId and the origin itself is excluded afterwards. Example:
                    // origin A1 with stocked siblings A1, A2 and A3 gives {A: [A2, A3]}.
                    var locations = await LocationService.GetAllAsync(new LocationFilter()
                    {
                        ParentId = DocumentModel.OriginLocation.ParentId,
                        HasStock = true
                    }, new[] { "Parent" });

                    DestinationLocations = locations.Where(l => l.Id != DocumentModel.OriginLocation.Id).GroupBy(l => l.Parent!.Id)
                        .ToDictionary(g => g.First().Parent!, g => g.ToList());
                    
                    Console.WriteLine($"DestinationLocations.Count: {DestinationLocations.Count}");
                    
                    // An explicit re-render is requested because the list changed after an await
                    // inside the handler.
                    StateHasChanged();
                    return;
                }

                if (DocumentModel.DocumentType.OperationType == OperationType.External)
                {
                    // Example: origin A1 under A, with stocked A2 under A, B1 under B and C1 under
                    // C, gives {B: [B1], C: [C1]}; A2 is left out because it shares A1's parent.
                    var locations = await LocationService.GetAllAsync(new LocationFilter()
                    {
                        HasStock = true
                    }, new[] { "Parent" });
                    
                    // For External, destinations are every stocked location with a parent that differs
                    // from the origin's parent, so a transfer always leaves the origin's site.
                    DestinationLocations = locations.Where(l => l.Parent != null && DocumentModel.OriginLocation.ParentId != l.ParentId)
                        .GroupBy(l => l.Parent!.Id)
                        .ToDictionary(
                            g => g.First().Parent!,
                            g => g.ToList()
                        );
                    
                    Console.WriteLine($"DestinationLocations.Count: {DestinationLocations.Count}");
                    
                    StateHasChanged();
                    return;
                }
            }
            catch (Exception e)
            {
                // The error text is the exception message prefixed in Portuguese, shown in the
                // filled snackbar style.
                Snackbar.Add("Erro interno : " + e.Message, Severity.Error, x =>
                {
                    x.SnackbarVariant = Variant.Filled;
                });
            }
        }

        /// <summary>
        /// Opens the supplier search full screen. If the dialog is closed without a Supplier as its
        /// data, the model is left unchanged. Otherwise the supplier is loaded again by Id with its
        /// SupplierProductTypes and SupplierLayingHouses included, and that loaded object is what
        /// gets stored.
        /// </summary>
        private async Task SearchSupplier()
        {
            var options = new DialogOptions { FullScreen = true };
            var parameters = new DialogParameters<SupplierSearchDialog>();
            
            // The inner await returns the dialog reference, and awaiting its Result waits until
            // the user closes the search dialog.
            var result = await(await DialogService.ShowAsync<SupplierSearchDialog>(null, parameters, options)).Result;

            if (result?.Data is not Supplier selectedSupplier)
                return;

            var supplierId = selectedSupplier.Id;

            var supplier = await SupplierService.FindByIdAsync(supplierId.Value, new[] { "SupplierProductTypes", "SupplierLayingHouses" });

            DocumentModel.Supplier = supplier;
        }

        /// <summary>
        /// Same flow as SearchSupplier, but the selected customer is wrapped directly in a
        /// CustomerModel without being loaded again.
        /// </summary>
        private async Task SearchCustomer()
        {
            var options = new DialogOptions { FullScreen = true };
            var parameters = new DialogParameters<CustomerSearchDialog>();
            
            var result = await(await DialogService.ShowAsync<CustomerSearchDialog>(null, parameters, options)).Result;

            if (result?.Data is not Customer selectedCustomer)
                return;

            DocumentModel.Customer = new CustomerModel(selectedCustomer);
        }

        private void Cancel()
        {
            // Closes the dialog with no data, so nothing is passed back to the caller.
            MudDialog.Close();
        }

        /// <summary>
        /// Returns whether every field that the current operation type shows has a value. An
        /// operation type outside the four handled ones throws ArgumentOutOfRangeException; because
        /// CanConfirm calls this method during render, that exception would surface while
        /// rendering.
        /// </summary>
        private bool ValidateFields()
        {
            switch (DocumentModel.DocumentType.OperationType)
            {
                case var ot when ot == OperationType.Incoming:
                    return (DocumentModel.Supplier != null && DocumentModel.DestinationLocation != null);
                case var ot when ot == OperationType.Outgoing:
                    return (DocumentModel.OriginLocation != null && DocumentModel.Customer != null);
                case var ot when ot == OperationType.Internal:
                    return (DocumentModel.OriginLocation != null && DocumentModel.DestinationLocation != null);
                case var ot when ot == OperationType.External:
                    return (DocumentModel.OriginLocation != null && DocumentModel.DestinationLocation != null && DocumentModel.Driver != null && DocumentModel.Vehicle != null);
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Re-validates before closing, so a call made while the button is disabled returns
        /// silently without closing.
        /// </summary>
        private void Confirm()
        {
            if (!ValidateFields())
            {
                return;
            }
            // Returns the entity built from the edited model as an Ok result; the Document
            // parameter itself is not assigned here.
            MudDialog.Close(DialogResult.Ok(DocumentModel.GetEntity()));
        }
    }
}
