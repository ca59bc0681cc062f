/*
 * Renders one document line as a MudBlazor card: the product name, the optional packaging, the
 * delivered quantity against the ordered quantity, and one row per allocation. Each allocation row
 * shows its quantity, handling unit, and lot or egg details, plus duplicate, edit and delete
 * buttons. Add, duplicate and edit clicks go to the parent through event callbacks that carry the
 * line and the allocation. Delete is handled here: it removes the allocation, re-sums the line and
 * then notifies the parent through a plain Action. Every method that changes an allocation
 * quantity recomputes DocumentLine.Quantity as the sum of all allocations, so the line total stays
 * derived from its allocations.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using Server.Client.Dialogs;
using Server.Client.Models;
using Shared.Common.Models;
using Shared.Data.Enums;
using Shared.Data.ValueObjects;
using System.Collections.ObjectModel;
using System.Globalization;

namespace Server.Client.Components;
public class DocumentLineComponent : ComponentBase
{
    /// <summary>
    /// Collects every attribute the parent passes that matches no declared parameter and spreads it
    /// onto the MudCard. The spread comes before Class and Style, so a captured class or style is
    /// replaced by the values set here.
    /// </summary>
    [Parameter(CaptureUnmatchedValues = true)]
    public Dictionary<string, object> AdditionalAttributes { get; set; } = [];

    /// <summary>
    /// Its Code picks which lot code an allocation row shows: Outgoing shows Lot.Code and every
    /// other type shows SupplierLotCode. Only Incoming also renders the duplicate button.
    /// </summary>
    [Parameter]
    public required OperationType OperationType { get; set; }

    /// <summary>
    /// The line is changed in place: the quantity methods and delete write its Quantity and its
    /// allocation collection directly rather than working on a copy.
    /// </summary>
    [Parameter]
    public required DocumentLineModel DocumentLine { get; set; }

    /// <summary>
    /// When true, the card gets a 2px gray border; otherwise Style is an empty string.
    /// </summary>
    [Parameter]
    public bool IsSelected { get; set; }

    /// <summary>
    /// Called only after a delete has already changed DocumentLine. Because this is a plain Action
    /// and not an EventCallback, invoking it does not by itself re-render the parent.
    /// </summary>
    [Parameter]
    public Action<DocumentLineModel>? OnDocumentLineAllocationDeleted { get; set; }

    [Parameter]
    public required EventCallback<DocumentLineModel> OnAddDocumentLineAllocationClick { get; set; }

    [Parameter]
    public required EventCallback<(DocumentLineModel documentLine, DocumentLineAllocationModel documentLineAllocation)> OnDuplicateDocumentLineAllocationClick { get; set; }

    [Parameter]
    public required EventCallback<(DocumentLineModel documentLine, DocumentLineAllocationModel documentLineAllocation)> OnEditDocumentLineAllocationClick { get; set; }

    [Inject]
    private IDialogService DialogService { get; set; } = default!;

    /// <summary>
    /// Held per component instance and replaced as a whole when the quality control dialog returns
    /// a model. QualityControlColor reads it on every access.
    /// </summary>
    private DummyQualityControlModel DummyQualityControlModel { get; set; } = new DummyQualityControlModel();

    /// <summary>
    /// Green only when all five flags are true and red only when all five are false. Any mix is
    /// yellow; for example, Parameter1 true with the other four false gives yellow.
    /// </summary>
    private string QualityControlColor
    {
        get
        {
            if (DummyQualityControlModel.Parameter1 && DummyQualityControlModel.Parameter2 && DummyQualityControlModel.Parameter3 && DummyQualityControlModel.Parameter4 && DummyQualityControlModel.Parameter5)
                return "green";
            else if (!DummyQualityControlModel.Parameter1 && !DummyQualityControlModel.Parameter2 && !DummyQualityControlModel.Parameter3 && !DummyQualityControlModel.Parameter4 && !DummyQualityControlModel.Parameter5)
                return "red";
            else
                return "yellow";
        }
    }

    /// <summary>
    /// Ordered 10 with quantity 7 gives 3. Over-delivery goes negative: ordered 10 with quantity 12
    /// gives -2.
    /// </summary>
    private decimal RemainingQuantity => DocumentLine.OrderedQuantity - DocumentLine.Quantity;

    /// <summary>
    /// An ordered quantity of 0 means nothing to compare against, so the colour is black. Otherwise
    /// it is green only on an exact match and red both below and above the order; ordered 10 with
    /// quantity 12 is red.
    /// </summary>
    private string QuantityColor => DocumentLine.OrderedQuantity == 0 ? "black" : DocumentLine.Quantity == DocumentLine.OrderedQuantity ? Colors.Green.Darken1 : Colors.Red.Darken1;

    /// <summary>
    /// Builds the tree by hand with constant sequence numbers. The renderer diffs by these numbers,
    /// so each must stay fixed to its source position and must never be computed at runtime or
    /// reused for another construct.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MudCard>(0);
        builder.AddMultipleAttributes(1, AdditionalAttributes);
        builder.AddComponentParameter(2, "Class", "mb-1 rounded-0");
        builder.AddComponentParameter(3, "Style", IsSelected ? "border: 2px solid gray" : "");
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(cardBuilder =>
        {
            cardBuilder.OpenComponent<MudCardContent>(5);
            cardBuilder.AddComponentParameter(6, "Style", "padding: 5px");
            cardBuilder.AddAttribute(7, "ChildContent", (RenderFragment)BuildCardContent);
            cardBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Emits three blocks in order: a header row with the product and the add button, the quantity
    /// paragraph, and a container with one row per allocation.
    /// </summary>
    private void BuildCardContent(RenderTreeBuilder builder)
    {
        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "d-flex align-center justify-space-between");
        builder.OpenElement(10, "div");
        builder.OpenElement(11, "p");
        builder.AddAttribute(12, "class", "m-0");
        builder.AddContent(13, DocumentLine.Product?.Name);
        builder.CloseElement();
        // The packaging paragraph is omitted entirely when there is no packaging, rather than
        // shown empty.
        if (DocumentLine.ProductPackaging is not null)
        {
            builder.OpenElement(14, "p");
            builder.AddAttribute(15, "class", "m-0");
            builder.AddContent(16, "Embalagem: ");
            builder.AddContent(17, DocumentLine.ProductPackaging.Name);
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.AddMarkupContent(18, "\r\n            ");
        builder.OpenComponent<MudButton>(19);
        // Created with this component as receiver, so after the parent's handler runs the
        // framework re-renders this card too.
        builder.AddComponentParameter(20, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleAddDocumentLineAllocationClick));
        builder.AddComponentParameter(21, "Style", "min-width: 35px; height: 35px");
        builder.AddComponentParameter(22, "Class", "rounded-0");
        builder.AddAttribute(23, "ChildContent", (RenderFragment)(iconBuilder =>
            iconBuilder.AddMarkupContent(24, "<i class=\"fa-sharp fa-light fa-plus\"></i>")));
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(25, "\r\n        ");

        builder.OpenElement(26, "p");
        builder.AddAttribute(27, "class", "m-0");
        builder.OpenElement(28, "span");
        builder.AddAttribute(29, "style", "color: " + QuantityColor);
        // The "0.######" format with invariant culture shows up to six decimals, drops trailing
        // zeros and always uses a dot, so 2.500 renders as "2.5" and 3 as "3".
        builder.AddContent(30, DocumentLine.Quantity.ToString("0.######", CultureInfo.InvariantCulture));
        builder.CloseElement();
        // The "/ ordered" part appears only for a positive order, which pairs with the black
        // quantity colour used when the order is 0.
        if (DocumentLine.OrderedQuantity > 0)
        {
            builder.AddMarkupContent(31, "<span>\r\n                    /\r\n                </span>\r\n                ");
            builder.OpenElement(32, "span");
            builder.AddContent(33, DocumentLine.OrderedQuantity.ToString("0.######", CultureInfo.InvariantCulture));
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.AddMarkupContent(34, "\r\n        ");

        builder.OpenElement(35, "div");
        builder.AddAttribute(36, "class", "ml-1 mt-2");
        // A null allocation collection renders no rows here. The quantity and delete methods below
        // use the collection without this fallback.
        foreach (DocumentLineAllocationModel documentLineAllocation in DocumentLine.DocumentLineAllocations ?? new ObservableCollection<DocumentLineAllocationModel>())
        {
            builder.OpenElement(37, "div");
            builder.AddAttribute(38, "class", "d-flex justify-space-between align-center mt-1");
            builder.OpenElement(39, "div");

            builder.OpenElement(40, "div");
            builder.AddAttribute(41, "style", "font-weight: bold");
            builder.AddContent(42, documentLineAllocation.Quantity.ToString("0.######", CultureInfo.InvariantCulture));
            builder.CloseElement();
            builder.AddMarkupContent(43, "\r\n\r\n                        ");

            builder.OpenElement(44, "div");
            // With no destination handling unit, a gray icon is shown as a placeholder in place of
            // the label code.
            if (documentLineAllocation.DestinationHandlingUnit is null)
            {
                builder.AddMarkupContent(45, "<span><i class=\"fa-sharp fa-light fa-pallet-boxes\" style=\"color: gray\"></i></span>");
            }
            else
            {
                builder.OpenElement(46, "span");
                builder.AddMarkupContent(47, "<i class=\"fa-sharp fa-light fa-pallet-boxes\"></i> ");
                builder.AddContent(48, documentLineAllocation.DestinationHandlingUnit.LabelCode);
                builder.CloseElement();
            }
            builder.CloseElement();

            // Lot details are shown only for products whose stock tracking type code is exactly
            // "lot". The comparison is ordinal and case-sensitive.
            if (documentLineAllocation.Product.StockTrackingType.Code == "lot")
            {
                // Outgoing rows show the internal lot code and all other operation types show the
                // supplier's lot code. A missing lot or a blank code falls back to the gray
                // placeholder icon.
                if (OperationType.Code == OperationTypeCode.Outgoing)
                {
                    builder.OpenElement(49, "div");
                    if (documentLineAllocation.Lot is null || string.IsNullOrWhiteSpace(documentLineAllocation.Lot.Code))
                    {
                        builder.AddMarkupContent(50, "<span><i class=\"fa-sharp fa-light fa-barcode mr-1\" style=\"color: gray\"></i></span>");
                    }
                    else
                    {
                        builder.OpenElement(51, "span");
                        builder.AddMarkupContent(52, "<i class=\"fa-sharp fa-light fa-barcode mr-1\"></i> ");
                        builder.AddContent(53, documentLineAllocation.Lot.Code);
                        builder.CloseElement();
                    }
                    builder.CloseElement();
                }
                else
                {
                    builder.OpenElement(54, "div");
                    if (documentLineAllocation.Lot is null || string.IsNullOrWhiteSpace(documentLineAllocation.Lot.SupplierLotCode))
                    {
                        builder.AddMarkupContent(55, "<span><i class=\"fa-sharp fa-light fa-barcode mr-1\" style=\"color: gray\"></i></span>");
                    }
                    else
                    {
                        builder.OpenElement(56, "span");
                        builder.AddMarkupContent(57, "<i class=\"fa-sharp fa-light fa-barcode mr-1\"></i> ");
                        builder.AddContent(58, documentLineAllocation.Lot.SupplierLotCode);
                        builder.CloseElement();
                    }
                    builder.CloseElement();
                }
            }

            // Raw egg products add two cells: the lay date, formatted with the current culture's
            // short date pattern, and the producer code. Each cell falls back to a gray icon when
            // its value is absent or blank.
            if (documentLineAllocation.Product.ProductType.Code == "rawegg")
            {
                builder.OpenElement(59, "div");
                if (documentLineAllocation.Lot?.LayDate is not null)
                {
                    builder.OpenElement(60, "span");
                    builder.AddMarkupContent(61, "<i class=\"fa-sharp fa-light fa-calendar mr-1\"></i> ");
                    builder.AddContent(62, documentLineAllocation.Lot?.LayDate?.ToString("d"));
                    builder.CloseElement();
                }
                else
                {
                    builder.AddMarkupContent(63, "<span><i class=\"fa-sharp fa-light fa-calendar mr-1\" style=\"color: gray\"></i></span>");
                }
                builder.CloseElement();

                builder.OpenElement(64, "div");
                if (!string.IsNullOrWhiteSpace(documentLineAllocation.Lot?.EggProducerCode))
                {
                    builder.OpenElement(65, "span");
                    builder.AddMarkupContent(66, "<i class=\"fa-sharp fa-light fa-egg mr-1\"></i> ");
                    builder.AddContent(67, documentLineAllocation.Lot?.EggProducerCode);
                    builder.CloseElement();
                }
                else
                {
                    builder.AddMarkupContent(68, "<span><i class=\"fa-sharp fa-light fa-egg mr-1\" style=\"color: gray\"></i></span>");
                }
                builder.CloseElement();
            }

            // Packaged egg products show the best-before date. Unlike the raw egg cells, this span
            // is not wrapped in its own div, so it sits directly in the detail column.
            if (documentLineAllocation.Product.ProductType.Code == "packagedegg")
            {
                if (documentLineAllocation.Lot?.BestBeforeDate is not null)
                {
                    builder.OpenElement(69, "span");
                    builder.AddMarkupContent(70, "<i class=\"fa-sharp fa-light fa-calendar mr-1\"></i> ");
                    builder.AddContent(71, documentLineAllocation.Lot?.BestBeforeDate?.ToString("d"));
                    builder.CloseElement();
                }
                else
                {
                    builder.AddMarkupContent(72, "<span><i class=\"fa-sharp fa-light fa-calendar mr-1\" style=\"color: gray\"></i></span>");
                }
            }
            // Closes the detail column opened at the start of the row. Every branch above must
            // leave the builder balanced at this point.
            builder.CloseElement();
            builder.AddMarkupContent(73, "\r\n\r\n\r\n\r\n                    \r\n                    ");

            builder.OpenElement(74, "div");
            builder.AddAttribute(75, "class", "d-flex");
            // Duplication is offered only for Incoming operations. The button is disabled while
            // the allocation has no destination handling unit.
            if (OperationType.Code == OperationTypeCode.Incoming)
            {
                builder.OpenComponent<MudButton>(76);
                builder.AddComponentParameter(77, "Variant", Variant.Filled);
                builder.AddComponentParameter(78, "Size", Size.Small);
                builder.AddComponentParameter(79, "Style", "min-width: 35px; height: 35px");
                builder.AddComponentParameter(80, "Class", "p-1 rounded-0");
                // Each loop iteration has its own documentLineAllocation variable, so every
                // button's lambda targets the row it was rendered in.
                builder.AddComponentParameter(81, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, (MouseEventArgs e) => HandleDuplicateDocumentLineAllocationClick(documentLineAllocation)));
                builder.AddComponentParameter(82, "Disabled", documentLineAllocation.DestinationHandlingUnit is null);
                builder.AddAttribute(83, "ChildContent", (RenderFragment)(iconBuilder =>
                    iconBuilder.AddMarkupContent(84, "<i class=\"fa-sharp fa-light fa-clone\"></i>")));
                builder.CloseComponent();
            }

            builder.OpenComponent<MudButton>(85);
            builder.AddComponentParameter(86, "Variant", Variant.Filled);
            builder.AddComponentParameter(87, "Size", Size.Small);
            builder.AddComponentParameter(88, "Style", "min-width: 35px; height: 35px");
            builder.AddComponentParameter(89, "Class", "p-1 ml-2 rounded-0");
            builder.AddComponentParameter(90, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, (MouseEventArgs e) => HandleEditDocumentLineAllocationClick(documentLineAllocation)));
            builder.AddAttribute(91, "ChildContent", (RenderFragment)(iconBuilder =>
                iconBuilder.AddMarkupContent(92, "<i class=\"fa-sharp fa-light fa-pen-to-square\"></i>")));
            builder.CloseComponent();
            builder.AddMarkupContent(93, "\r\n\r\n                        ");

            builder.OpenComponent<MudButton>(94);
            builder.AddComponentParameter(95, "Variant", Variant.Filled);
            builder.AddComponentParameter(96, "Size", Size.Small);
            builder.AddComponentParameter(97, "Style", "min-width: 35px; height: 35px; background-color: #a50d0d");
            builder.AddComponentParameter(98, "Class", "p-1 ml-3 rounded-0");
            // Delete is wired straight to the local method, so the allocation is removed on click
            // without any dialog.
            builder.AddComponentParameter(99, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, (Action<MouseEventArgs>)(e => DeleteDocumentLineAllocation(documentLineAllocation))));
            builder.AddAttribute(100, "ChildContent", (RenderFragment)(iconBuilder =>
                iconBuilder.AddMarkupContent(101, "<i class=\"fa-sharp fa-light fa-trash\"></i>")));
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
        }
        builder.CloseElement();
    }

    /// <summary>
    /// Forwards the click to the parent with this line as payload. Awaiting InvokeAsync lets the
    /// parent's async handler finish before this component re-renders.
    /// </summary>
    private async Task HandleAddDocumentLineAllocationClick()
    {
        await OnAddDocumentLineAllocationClick.InvokeAsync(DocumentLine);
    }

    /// <summary>
    /// Packs the line and the clicked allocation into one tuple, because an EventCallback carries a
    /// single argument.
    /// </summary>
    private async Task HandleDuplicateDocumentLineAllocationClick(DocumentLineAllocationModel documentLineAllocationModel)
    {
        await OnDuplicateDocumentLineAllocationClick.InvokeAsync((DocumentLine, documentLineAllocationModel));
    }

    private async Task HandleEditDocumentLineAllocationClick(DocumentLineAllocationModel documentLineAllocationModel)
    {
        await OnEditDocumentLineAllocationClick.InvokeAsync((DocumentLine, documentLineAllocationModel));
    }

    /// <summary>
    /// Adds the remaining quantity to the allocation, then recomputes the line total from all
    /// allocations. With ordered 10 and another allocation holding 3, the line total becomes 10.
    /// </summary>
    protected void AddRemainingQuantity(DocumentLineAllocationModel documentLineAllocation)
    {
        // RemainingQuantity is read before the total is recomputed, so it reflects the line as it
        // was. With ordered 10, a line total of 12 and this allocation at 5, the remainder is -2
        // and the allocation drops to 3.
        documentLineAllocation.Quantity += RemainingQuantity;
        DocumentLine.Quantity = DocumentLine.DocumentLineAllocations.Sum(dla => dla.Quantity);
    }

    /// <summary>
    /// Opens the quantity dialog pre-filled with 1 and adds the returned amount to the allocation.
    /// For example, 4 plus an entered 2.5 gives 6.5, and the line total is then re-summed.
    /// </summary>
    protected async Task AddCustomQuantity(DocumentLineAllocationModel documentLineAllocation)
    {
        DialogOptions options = new()
        {
            Position = DialogPosition.TopCenter
        };

        DialogParameters<QuantityDialog> parameters = new()
        {
            { x => x.Quantity, 1m }
        };

        // ShowAsync returns a dialog reference, and awaiting its Result waits until the dialog
        // closes. The title argument is null.
        DialogResult? result = await (await DialogService.ShowAsync<QuantityDialog>(null, parameters, options)).Result;

        // A cancelled dialog or a result that is not a decimal leaves both the allocation and the
        // line unchanged.
        if (result is not null && result.Data is not null)
            if (result.Data is decimal quantity)
            {
                documentLineAllocation.Quantity += quantity;
                DocumentLine.Quantity = DocumentLine.DocumentLineAllocations.Sum(dla => dla.Quantity);
            }
    }

    /// <summary>
    /// Same dialog flow as AddCustomQuantity, but pre-filled with the allocation's current
    /// quantity. The returned value replaces that quantity instead of being added to it.
    /// </summary>
    protected async Task SetQuantity(DocumentLineAllocationModel documentLineAllocation)
    {
        DialogOptions options = new()
        {
            Position = DialogPosition.TopCenter
        };

        DialogParameters<QuantityDialog> parameters = new()
        {
            { x => x.Quantity, documentLineAllocation.Quantity }
        };

        DialogResult? result = await (await DialogService.ShowAsync<QuantityDialog>(null, parameters, options)).Result;

        if (result is not null && result.Data is not null)
            if (result.Data is decimal quantity)
            {
                documentLineAllocation.Quantity = quantity;
                DocumentLine.Quantity = DocumentLine.DocumentLineAllocations.Sum(dla => dla.Quantity);
            }
    }

    /// <summary>
    /// Passes the current quality control model into the dialog. If a model comes back it replaces
    /// the held one, and QualityControlColor reflects it on the next render.
    /// </summary>
    protected async Task ShowQualityControl(DocumentLineAllocationModel documentLineAllocation)
    {
        DialogOptions options = new()
        {
            Position = DialogPosition.TopCenter,
            MaxWidth = MaxWidth.ExtraSmall,
            FullWidth = true
        };

        DialogParameters<QualityControlDialog> parameters = new()
        {
            { x => x.DummyQualityControlModel, DummyQualityControlModel }
        };

        DialogResult? result = await (await DialogService.ShowAsync<QualityControlDialog>(null, parameters, options)).Result;

        if (result is not null && result.Data is not null)
            if (result.Data is DummyQualityControlModel dummyQualityControlModel)
                DummyQualityControlModel = dummyQualityControlModel;
    }

    /// <summary>
    /// Removes the allocation from the line and re-sums the total from what remains. An allocation
    /// not found in the collection removes nothing, but the total is still recomputed.
    /// </summary>
    protected void DeleteDocumentLineAllocation(DocumentLineAllocationModel documentLineAllocation)
    {
        DocumentLine.DocumentLineAllocations.Remove(documentLineAllocation);
        DocumentLine.Quantity = DocumentLine.DocumentLineAllocations.Sum(dla => dla.Quantity);
        // Re-renders this card before notifying the parent, since the Action callback alone would
        // not trigger a render.
        StateHasChanged();

        // The null-conditional call means a card with no listener still deletes and re-renders
        // normally.
        OnDocumentLineAllocationDeleted?.Invoke(DocumentLine);
    }
}
