/*
 * Code-behind for a MudBlazor dialog that edits one allocation of a document line. Initialization
 * checks the parameters, then loads the pallet handling unit type, the units of measure and, for
 * lot-tracked products on outgoing documents, that product's lots. The allocation's Lot and UOM
 * are replaced with the matching loaded instances. The user then sets or steps the quantity, packs
 * the allocation onto a new pallet added to the shared HandlingUnits list, or registers a laying
 * house for the supplier. All edits go directly onto the passed allocation object, which Confirm
 * returns as the dialog result.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using MudBlazor;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Data.ValueObjects;
using Shared.Interfaces;
using Shared.Util;

namespace Server.Client.Dialogs;

public partial class DocumentLineAllocationDetailDialog : ComponentBase
{
    [CascadingParameter] private IMudDialogInstance MudDialog { get; set; } = null!;

    [Parameter] public required Document Document { get; set; }
    [Parameter] public required DocumentLine DocumentLine { get; set; }
    [Parameter] public required DocumentLineAllocation DocumentLineAllocation { get; set; }
    [Parameter] public required List<HandlingUnit> HandlingUnits { get; set; }

    /// <summary>
    /// Ordered (or starting) quantity minus the current one, e.g. 10 ordered and 7 allocated gives
    /// 3.
    /// </summary>
    protected decimal QuantityDifference => OriginalQuantity - DocumentLineAllocation.Quantity;

    /// <summary>
    /// Zero shows as a single non-breaking space instead of "0"; other values use round-trip
    /// formatting.
    /// </summary>
    private string QuantityDifferenceStr =>
        QuantityDifference == decimal.Zero ? '\u00A0'.ToString() : QuantityDifference.ToString("R");

    [Inject] private IUOMService UOMService { get; set; } = null!;
    [Inject] private ISupplierService SupplierService { get; set; } = null!;
    [Inject] private ISnackbar Snackbar { get; set; } = null!;
    [Inject] private ILotService LotService { get; set; } = null!;
    [Inject] private IJSRuntime JSRuntime { get; set; } = null!;
    [Inject] private IHandlingUnitTypeService HandlingUnitTypeService { get; set; } = null!;
    [Inject] private IDialogService DialogService { get; set; } = null!;

    private HandlingUnitType _palletHandlingUnitType = null!;

    protected List<UOM> UOMs = new();
    protected List<Lot> Lots = new();
    /// <summary>
    /// Set once during initialization and not changed by the quantity buttons, so the difference
    /// tracks edits against the starting value.
    /// </summary>
    private decimal OriginalQuantity;

    protected override async Task OnInitializedAsync()
    {
        if (Document == null || DocumentLine == null || DocumentLineAllocation == null)
        {
            Snackbar.Add("Erro interno", Severity.Error, c => c.SnackbarVariant = Variant.Filled);

            MudDialog.Close();

            return;
        }

        // Lots are loaded only for lot-tracked products on outgoing documents; otherwise Lots
        // stays empty.
        if (DocumentLineAllocation.Product.StockTrackingType.Code == "lot" &&
            Document.DocumentType.OperationType == OperationType.Outgoing)
        {
            LotFilter filter = new() { ProductId = DocumentLineAllocation.Product.Id.Value };

            Lots = await LotService.GetAllAsync(filter);

            if (DocumentLineAllocation.Lot != null)
            {
                // Swaps in the loaded instance with the same Id; the Lot becomes null if the
                // product's lots do not include it.
                DocumentLineAllocation.Lot = Lots.FirstOrDefault(u => u.Id == DocumentLineAllocation.Lot.Id);
            }
        }

        List<HandlingUnitType> handlingUnitTypes = await HandlingUnitTypeService.GetAllAsync();
        // First throws if no pallet type is returned, so initialization fails rather than leaving
        // the field null.
        _palletHandlingUnitType = handlingUnitTypes.First(hut => hut.Code == HandlingUnitType.Pallet);

        UOMs = await UOMService.GetAllAsync();

        if (DocumentLineAllocation.UOM != null)
        {
            DocumentLineAllocation.UOM = UOMs.FirstOrDefault(u => u.Id == DocumentLineAllocation.UOM.Id);
        }

        // An ordered quantity of zero falls back to the allocation's own quantity, e.g. ordered 0
        // and allocated 5 gives 5.
        OriginalQuantity = DocumentLine.OrderedQuantity == decimal.Zero
            ? DocumentLineAllocation.Quantity
            : DocumentLine.OrderedQuantity;

        StateHasChanged();
    }

    private async Task SelectText(FocusEventArgs args)
    {
        // Runs script in the page to select the text of whichever element has focus.
        await JSRuntime.InvokeVoidAsync("eval", "document.activeElement.select()");
    }

    private async Task<string?> ShowEggProducerCodeDialog()
    {
        var options = new DialogOptions { Position = DialogPosition.TopCenter };
        var parameters = new DialogParameters<EggProducerCodeDialog>();
        var result = await (await DialogService.ShowAsync<EggProducerCodeDialog>(null, parameters, options)).Result;

        // Only string data counts as a code; any other result returns null.
        if (result is { Data: string eggProducerCode })
        {
            return eggProducerCode;
        }

        return null;
    }

    private void SetQuantity(decimal quantity)
    {
        DocumentLineAllocation.Quantity = quantity;

        StateHasChanged();
    }

    private void AdjustQuantity(decimal quantity)
    {
        // Negative steps stop at zero, e.g. 2 adjusted by -5 gives 0.
        DocumentLineAllocation.Quantity = Math.Max(DocumentLineAllocation.Quantity + quantity, decimal.Zero);

        StateHasChanged();
    }

    private void Pack()
    {
        // An allocation already assigned to a handling unit is not packed again.
        if (DocumentLineAllocation.DestinationHandlingUnit != null)
        {
            Snackbar.Add("Já paletizado", Severity.Error, c => c.SnackbarVariant = Variant.Filled);
            return;
        }

        // Numbers continue from unsaved units only (no Id), e.g. counters 1 and 3 give 4; with
        // none, Max yields null, so the first is 1.
        int counter = HandlingUnits.Where(hu => !hu.Id.HasValue).Select(hu => (int?)hu.Counter).Max().GetValueOrDefault() + 1;
        string labelCodePrefix = Document.DocumentType.OperationType == OperationType.Outgoing ? "SSCC" : "PAL";
        // Counter 4 gives "SSCC00000004" on outgoing documents and "PAL0004" otherwise.
        string paddingFormat = Document.DocumentType.OperationType == OperationType.Outgoing ? "D8" : "D4";

        HandlingUnit newHandlingUnit = new()
        {
            HandlingUnitTypeId = _palletHandlingUnitType.Id,
            Counter = counter,
            LabelCode = labelCodePrefix + counter.ToString(paddingFormat)
        };

        // Adding to the shared list makes the next Pack count this unit when choosing its counter.
        HandlingUnits.Add(newHandlingUnit);
        DocumentLineAllocation.DestinationHandlingUnit = newHandlingUnit;

        StateHasChanged();
    }

    private async Task AddSupplierLayingHouse()
    {
        StateHasChanged();

        // Nothing happens without a supplier carrying a laying-house list, or without a lot to
        // receive the code.
        if (Document.Supplier?.SupplierLayingHouses == null)
        {
            return;
        }

        if (DocumentLineAllocation.Lot == null)
        {
            return;
        }

        string? eggProducerCode = await ShowEggProducerCodeDialog();

        if (eggProducerCode == null)
        {
            return;
        }

        SupplierLayingHouse supplierLayingHouse = new()
        {
            SupplierId = Document.Supplier.Id,
            EggProducerCode = eggProducerCode
        };

        // A fresh copy of the supplier is loaded with its includes, given the new laying house and
        // saved.
        Supplier supplier = (await SupplierService.FindByIdAsync(Document.Supplier.Id!.Value, SupplierUtil.Includes))!;
        supplier.SupplierLayingHouses.Add(supplierLayingHouse);
        await SupplierService.UpdateAsync(supplier);

        // The same laying house is also added to the document's supplier in memory, so this dialog
        // sees it without reloading.
        Document.Supplier.SupplierLayingHouses.Add(supplierLayingHouse);

        DocumentLineAllocation.Lot.EggProducerCode = eggProducerCode;

        StateHasChanged();
    }

    private void Cancel()
    {
        MudDialog.Close();
    }

    private void Confirm()
    {
        MudDialog.Close(DialogResult.Ok(DocumentLineAllocation));
    }
}
