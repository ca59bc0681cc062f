/*
 * Runs a scan-terminal page for one production run. It loads the run from the route Id, calculates
 * the replenishment list for it, and turns each scanned handling-unit label into a stock movement
 * document. Scans arrive from the layout's text input event or from the settings component's Enter
 * key, and ProcessBarcode routes them. A label already in a replenishment line starts a return to
 * where that stock last came in from; any other label moves the unit's single available stock
 * level into the run's origin location. Saving a document raises entity events whose handlers
 * recalculate the replenishments, and Dispose removes every subscription made in
 * OnInitializedAsync.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using MudBlazor;

using Server.Client.Lib;
using Server.Client.Layout;
using Server.Client.Services;
using Server.Client.Components;
using Server.Client.Dialogs;

using Shared.Data.Entities;
using Shared.Events;
using Shared.Events.Interfaces;
using Shared.Client.Interfaces;

using Shared.Interfaces;
using System.Text;
using Shared.Common.Models;
using CloneExtensions;
using Shared.Common.Services;
using Data.Entities.Enums;
using Shared.Data.Filters;
using Shared.Services;
using System.Runtime.InteropServices;
using Shared.Data.Models;

namespace Server.Client.Pages;

[Route("/ProductionRuns/{Id:guid}")]
public partial class ProductionRunPage : ComponentBase, IDisposable
{
    [Inject] ProductionReplenishmentService ProductionReplenishmentService { get; set; }
    [Inject] LayoutService LayoutService { get; set; }
    [Inject] GS1Encoder gs1Encoder { get; set; }
    [Inject] ITerminalService TerminalService { get; set; }
    [Inject] StockMovementHelperService StockMovementHelperService { get; set; }
    [Inject] ISnackbar Snackbar { get; set; }
    [Inject] ISeriesService SeriesService { get; set; }
    [Inject] IProductService ProductService { get; set; }
    [Inject] IPackSpecProductService PackSpecProductService { get; set; }
    [Inject] ILotTypeService LotTypeService { get; set; }
    [Inject] ILocationService LocationService { get; set; }
    [Inject] IInventoryService InventoryService { get; set; }
    [Inject] IHandlingUnitTypeService HandlingUnitTypeService { get; set; }
    [Inject] IHandlingUnitService HandlingUnitService { get; set; }
    [Inject] IEntityEventStore EntityEventStore { get; set; }

    [Inject] IProductionRunService ProductionRunService { get; set; }
    [Inject] IDocumentTypeDocumentStatusMappingService DocumentTypeDocumentStatusMappingService { get; set; }
    [Inject] IDocumentStatusService DocumentStatusService { get; set; }
    [Inject] IDocumentTypeService DocumentTypeService { get; set; }
    [Inject] IDocumentService DocumentService { get; set; }
    [Inject] IDialogService DialogService { get; set; }
    [Inject] IJSRuntime JSRuntime { get; set; }
    [Inject] NavigationManager NavigationManager { get; set; }

    [Inject] IApiClient apiClient { get; set; }

    /// <summary>
    /// Filled from the route, whose guid constraint means only URLs with a valid GUID reach this
    /// page.
    /// </summary>
    [Parameter]
    public Guid Id { get; set; }

    /// <summary>
    /// Shows or hides a page-wide loader supplied by a parent; it is invoked without a null check,
    /// so a parent must cascade it.
    /// </summary>
    [CascadingParameter(Name = "ChangeLoaderVisibility")]
    public Action<bool> ChangeLoaderVisibility { get; set; }


    [CascadingParameter(Name = "OnTerminalSettingsClick")]
    public required EventCallback<MouseEventArgs> OnTerminalSettingsClick { get; set; }

    /// <summary>
    /// Its Series is passed to every movement document built here, which is why OnInitializedAsync
    /// stops when either is null.
    /// </summary>
    [CascadingParameter(Name = "CurrentTerminal")]
    public required Terminal CurrentTerminal { get; set; }

    /// <summary>
    /// Fixed prompt text that does not depend on any page state.
    /// </summary>
    private string OperationDescription
    {
        get
        {
            return "Leia Código do Volume";
        }
    }

    // Open Terminal Settings Dialog
    protected async Task<Terminal> HandleTerminalSettingsClick()
    {
        DialogOptions options = new DialogOptions()
        {
            FullScreen = true,
        };
        // Open Terminal Settings Dialog

        DialogParameters<TerminalSettingsDialog> parameters = new DialogParameters<TerminalSettingsDialog>();
        // The dialog has no title. Only a Terminal in the result data is returned; cancelling or
        // any other data type yields null.
        var dialog = await DialogService.ShowAsync<TerminalSettingsDialog>(null, parameters, options);
        var result = await dialog.Result;
        if (result != null && result.Data != null)
        {
            if (result.Data is Terminal terminal)
            {
                return terminal;
            }
        }

        return null;
    }

    void GoBack()
    {
        // Uses client-side navigation (forceLoad false) and adds a history entry rather than
        // replacing the current one (replace false).
        NavigationManager.NavigateTo("/scan-terminal/ProductionRuns/", false, false);
    }

    protected override async Task OnInitializedAsync()
    {
        // Both guards run before the loader, subscriptions and load, so a page opened without a
        // terminal or series leaves immediately and registers nothing.
        if (CurrentTerminal == null)
        {
            Snackbar.Add($"Erro interno: Terminal não definido", MudBlazor.Severity.Error, c => c.SnackbarVariant = MudBlazor.Variant.Filled);
            GoBack();
            return;
        }


        if (CurrentTerminal.Series == null)
        {
            Snackbar.Add($"Erro interno: Serie não definida", MudBlazor.Severity.Error, c => c.SnackbarVariant = MudBlazor.Variant.Filled);
            GoBack();
            return;
        }

        // The loader stays visible until the run and its replenishments have loaded, then the last
        // two lines hide it.
        isLoading = true;
        ChangeLoaderVisibility.Invoke(true);

        // From here on, any text submitted through the layout is treated as a scan; the
        // subscription is removed in Dispose.
        LayoutService.OnTextInputAction += HandleTextInputAction;


        // Load product runstate and replenishments
        await LoadProductionRunAsync(Id);

        // Any document created or updated, including ones from this page's own saves, recalculates
        // the list. The handlers are removed in Dispose.
        EntityEventStore.RegisterHandler<EntityCreatedEvent<Document>>(HandleDocumentCreated);

        EntityEventStore.RegisterHandler<EntityUpdatedEvent<Document>>(HandleDocumentUpdated);


        isLoading = false;
        ChangeLoaderVisibility.Invoke(false);
    }

    /// <summary>
    /// Both event handlers start RefreshReplenishments without awaiting it, so they return before
    /// the recalculation finishes and its StateHasChanged call runs later.
    /// </summary>
    private void HandleDocumentCreated(EntityCreatedEvent<Document> evt)
    {
        Console.WriteLine($"EntityCreatedEvent<Document>");
        RefreshReplenishments();
    }

    private void HandleDocumentUpdated(EntityUpdatedEvent<Document> evt)
    {
        Console.WriteLine($"EntityUpdatedEvent<Document>");
        RefreshReplenishments();
    }

    /// <summary>
    /// Returns void to fit the event. The bool from ProcessBarcode is discarded, so input arriving
    /// this way never clears any text here.
    /// </summary>
    private async void HandleTextInputAction(string text)
    {
        await ProcessBarcode(text);
    }

    /// <summary>
    /// Starts as an empty model and is replaced once the run has loaded; RefreshReplenishments
    /// passes whatever is current to the calculation.
    /// </summary>
    private ProductionRunModel? productionRunModel = new ProductionRunModel();
    /// <summary>
    /// Both ProcessBarcode and TryLoadLocalProduct search this list, so a scan only matches what
    /// the most recent calculation returned.
    /// </summary>
    List<ProductionReplenishmentModel> replenishments = [];

    protected async Task LoadProductionRunAsync(Guid id)
    {
        // Related data fetched together with the run in a single call; ProductionRunModel is built
        // from the returned entity graph.
        string[] includes = new[] { "OriginLocation",
                                    "DestinationLocation",
                                    "EggProductionSystem",
                                    "EggGrader",
                                    "EggGrader.EggGraderType",
                                    "EggGrader.LayingHouses",
                                    "EggGrader.PackingCenterLocation",
                                    "ProductionRunStatus",
                                    "ProductionRunProducts",
                                    "ProductionRunProducts.ProductionState",
                                    "ProductionRunProducts.Product",
                                    "ProductionRunProducts.BOM",
                                    "ProductionRunProducts.BOM.Lines",
                                    "ProductionRunProducts.BOM.Lines.Product",
                                    "ProductionRunProducts.BOM.Lines.Product.ProductType",
                                    "ProductionRunProducts.ProductPackaging",
                                    "ProductionRunProducts.ProductPackaging.ProductPackagingLines",
                                    "ProductionRunProducts.ProductPackaging.ProductPackagingLines.Product",
                                    "ProductionRunProducts.ProductPackaging.ProductPackagingLines.Product.ProductType",
                                    "ProductionRunProducts.Product.ProductType",
                                    "ProductionRunProducts.Product.UOM",
                                    "ProductionRunSupplies",
                                    "ProductionRunSupplies.Supplier",
                                    "ProductionRunSupplies.Pavillion",
                                };

        var productionRun = await ProductionRunService.FindByIdAsync(id, includes);

        // When the run is missing, the page navigates back and no replenishments are calculated.
        if (productionRun == null)
        {
            Snackbar.Add($"Erro interno: Produção não encontrada", MudBlazor.Severity.Error, c => c.SnackbarVariant = MudBlazor.Variant.Filled);
            GoBack();
            return;
        }

        productionRunModel = new ProductionRunModel(productionRun);


        await RefreshReplenishments();

        StateHasChanged();
    }

    private async Task RefreshReplenishments()
    {
        // The local variable shadows the field, and the field is assigned only after the await.
        // The list is therefore swapped in one step rather than filled while the page renders.
        var replenishments = await ProductionReplenishmentService.CalculateReplenishmentsAsync(productionRunModel);
        this.replenishments = replenishments;
        StateHasChanged();
    }

    /// <summary>
    /// Item1 is the key event and Item2 is the barcode text at the moment of the key press.
    /// </summary>
    private async Task HandleBarcodeKeyDown((KeyboardEventArgs, string) parameters)
    {
        // Actions
        var args = parameters.Item1;
        var barcodeText = parameters.Item2;

        // Either the physical key code or the key value being Enter triggers processing; any other
        // key is ignored.
        if (args.Code == "Enter" || args.Key == "Enter")
        {
            // CloseSettings removes the settings component from the page, but the component
            // reference is still used after the await to clear its text.
            CloseSettings();

            // Try Process Barcode
            var success = await ProcessBarcode(barcodeText);

            // Clear Barcode Text
            if (success)
            {
                // Text is cleared only when processing returns true, so a rejected code stays in
                // the field.
                settingsComponent.BarcodeText = string.Empty;
            }
        }

    }

    /// <summary>
    /// Toggled by OpenSettings and CloseSettings; each sets the flag and re-renders so the settings
    /// component appears or disappears.
    /// </summary>
    private bool isSettingsOpen = false;
    private bool isLoading;
    /// <summary>
    /// Reference to the settings component, used only to clear its barcode text after a successful
    /// scan.
    /// </summary>
    private SettingsComponent settingsComponent;


    // Terminal settings menu
    protected void OpenSettings()
    {
        isSettingsOpen = true;
        StateHasChanged();
    }

    protected void CloseSettings()
    {
        isSettingsOpen = false;
        StateHasChanged();
    }

    protected async Task ShowCodeNotFound()
    {
        // Shows the error, then calls a JavaScript function named playAudio with the path of the
        // error sound.
        Snackbar.Add($"Codigo não encontrado", MudBlazor.Severity.Error, c => c.SnackbarVariant = MudBlazor.Variant.Filled);
        // Play sound
        await JSRuntime.InvokeVoidAsync("playAudio", "audio/training-program-incorrect2-88735.mp3");
        return;
    }

    /// <summary>
    /// Gives returns priority. A label that matches a handling unit already in a replenishment line
    /// is sent back and never considered as new input; only unmatched labels go on to
    /// TryLoadLocalProduct.
    /// </summary>
    protected async Task<bool> ProcessBarcode(string barcodeText)
    {

        // Check if exists any replenishment line with the same barcode
        foreach (var replenishment in replenishments)
        {
            // Logging only: writes every line's label code to the console and has no effect on the
            // match.
            foreach (var line in replenishment.Lines)
            {
                // Log each line to check the criteria
                Console.WriteLine($"Checking line: {line.StockLevel?.HandlingUnit?.LabelCode} against barcode: {barcodeText}");
            }
        }
        // Lines without a stock level, handling unit or label code are filtered out first, so the
        // final predicate can read HandlingUnit without null checks. The comparison is an exact,
        // case-sensitive string match, and the first hit across all replenishments wins.
        var stockLevelFound = replenishments
            .SelectMany(r => r.Lines)
            .Where(l => l.StockLevel?.HandlingUnit?.LabelCode != null)
            .Select(l => l.StockLevel)
            .FirstOrDefault(sl => sl.HandlingUnit.LabelCode == barcodeText);


        if (stockLevelFound != null)
        {
            // Whatever ReturnReplenishment returns is final; a failed return does not fall back to
            // loading the unit as new input.
            return await ReturnReplenishment(stockLevelFound);
        }

        var loaded = await TryLoadLocalProduct(barcodeText);
        return loaded;
    }

    /// <summary>
    /// Finds where the scanned stock came from and offers to move it back there. For a history of
    /// In at A, Out at A, In at the run location, the last movement matches the stock location.
    /// Walking back skips the In at the same location and the Out, then stops at the In at A, which
    /// becomes the destination.
    /// </summary>
    protected async Task<bool> ReturnReplenishment(Shared.Data.Models.StockLevel stockLevel)
    {
        // History is limited to this product in this handling unit. The code treats the list as
        // chronological, with the latest movement last.
        var stockMovements = await InventoryService.GetStockHistoryAsync(new InventoryFilter()
        {
            ProductId = stockLevel.Product.Id.Value,
            HandlingUnitId = stockLevel.HandlingUnit.Id
        });

        // Determine Destination Location after replenishment (StockLevel.Location)
        if (stockMovements.Count <= 1)
        {
            Snackbar.Add($"Erro interno - não é possível determinar o local de origem", MudBlazor.Severity.Error, c => c.SnackbarVariant = MudBlazor.Variant.Filled);
            return false;
        }

        // Last sock movement location should be the stock level and location from which we create the return document
        var lastStockMovement = stockMovements.Last();
        // With one movement or fewer there is no earlier location to return to. The latest
        // movement must also be at the stock level's location, otherwise the history does not
        // describe this stock level.
        if (lastStockMovement.Location.Id != stockLevel.Location.Id)
        {
            Snackbar.Add($"Erro interno - descrepancia de local de stock", MudBlazor.Severity.Error, c => c.SnackbarVariant = MudBlazor.Variant.Filled);
            return false;
        }


        // Only incoming movements at a different location count; the latest such movement sets the
        // return destination.
        StockMovement? sourceStockMovement = null;
        // Search the movements that resulted in the StockLevel (stockLevel.Available = sourceStockMovement.Quantity)
        // Order by movement date descending starting at last movement in the stock level
        for (int i = stockMovements.Count - 1; i >= 0; i--)
        {
            var movement = stockMovements[i];
            if (movement.Direction == StockMovementDirection.In)
            {
                if (movement.Location.Id != stockLevel.Location.Id)
                {
                    sourceStockMovement = movement;
                    break;
                }
            }
        }
        // Reached when every incoming movement in the history was at the stock level's current
        // location.
        if (sourceStockMovement == null)
        {
            Snackbar.Add($"Erro interno - não é possível determinar o local de origem", MudBlazor.Severity.Error, c => c.SnackbarVariant = MudBlazor.Variant.Filled);
            return false;
        }


        // Create the return/movement document
        var destinationLocation = sourceStockMovement.Location;


        // Show dialog to confirm the movement and maybe create a document for it with new movements
        var options = new DialogOptions { Position = DialogPosition.TopCenter, FullWidth = true };

        // The dialog receives product, from and to locations, and a starting quantity, and can be
        // cancelled.
        var parameters = new DialogParameters<ProductionMovementDialog>();
        parameters.Add<Product>(x => x.Product, stockLevel.Product);
        parameters.Add<Location>(x => x.OriginLocation, stockLevel.Location);
        parameters.Add<Location>(x => x.DestinationLocation, destinationLocation);
        // The dialog starts with the full available quantity; the decimal it returns, which may
        // differ, is the quantity used in the document.
        parameters.Add<decimal>(x => x.Quantity, stockLevel.Available);
        parameters.Add<bool>(x => x.Cancelable, true);


        var dialog = await DialogService.ShowAsync<ProductionMovementDialog>(null, parameters, options);

        var result = await dialog.Result;
        if (result != null && result.Data != null)
        {
            // The document is created only when the dialog returns a decimal. Closing or
            // cancelling the dialog skips it but still returns true, so the scan text is cleared
            // either way.
            if (result.Data is decimal quantity)
            {
                // Create the stock movement document
                var document = await StockMovementHelperService.CreateMSDocumentAsync(CurrentTerminal.Series, stockLevel, destinationLocation, quantity);

                // Saving raises a document event, and its handler recalculates the replenishments,
                // so the returned unit drops out of the lines.
                await DocumentService.SaveDocumentAsync(document);
                Snackbar.Add($"Movimento de saida realizado com sucesso.", Severity.Info, c => c.SnackbarVariant = Variant.Filled);
            }
        }


        // Returned even when the dialog is cancelled, so the caller clears the scanned text.
        return true;
    }

    protected async Task<bool> TryLoadLocalProduct(string barcodeText)
    {



        // An unknown label returns false without any message.
        var handlingUnit = await HandlingUnitService.FindByLabelCodeAsync(barcodeText);

        if (handlingUnit == null)
        {
            return false;
        }

        var stock = await InventoryService.GetStockLevelsAsync(new InventoryFilter()
        {
            HandlingUnitId = handlingUnit.Id
        });

        // Only stock levels with a positive available quantity count; zero or negative quantities
        // are ignored.
        var stockInHU = stock
            .Where(sl => sl.Available > 0)
            .ToList();


        // The unit must hold exactly one available stock level. None or several both reject the
        // scan, so a mixed unit cannot be loaded here.
        if (stockInHU.Count == 0)
        {
            Snackbar.Add($"Nenhum stock disponível neste volume {handlingUnit.LabelCode}", Severity.Error, c => c.SnackbarVariant = MudBlazor.Variant.Filled);
            return false;
        }

        if (stockInHU.Count > 1)
        {
            Snackbar.Add($"Mais de um stock disponível neste volume: {handlingUnit.LabelCode}", Severity.Error, c => c.SnackbarVariant = MudBlazor.Variant.Filled);
            return false;
        }


        var stockLevel = stockInHU.First();


        // Matches on nullable product ids. Different ids give false, two equal ids give true, and
        // two missing ids also give true through the second check. So a stock level with no
        // product id matches a replenishment whose product has none.
        var replenishment = replenishments.FirstOrDefault(r =>
        {
            var stockLevelProductId = stockLevel.Product.Id;
            var productId = r.Product.Id;

            if (productId != stockLevelProductId)
                return false;

            if (!productId.HasValue || !stockLevelProductId.HasValue)
                return true;

            return productId.GetValueOrDefault() == stockLevelProductId.GetValueOrDefault();
        });

        // The scanned product has to appear in the run's replenishment list to be loaded.
        if (replenishment == null)
        {
            Snackbar.Add($"Nenhum abastecimento encontrado para o produto {stockLevel.Product.Name}", Severity.Error, c => c.SnackbarVariant = MudBlazor.Variant.Filled);
            return false;
        }

        // The product of the matched replenishment is reloaded with its ProductType, which the
        // type code check below reads.
        var stockLevelProduct = await this.ProductService.FindByIdAsync(replenishment.Product.Id.Value, new[] { nameof(Product.ProductType) });

        if (stockLevelProduct is null)
        {
            Snackbar.Add($"Product null", Severity.Error, c => c.SnackbarVariant = MudBlazor.Variant.Filled);
            return false;
        }

        // Raw egg stock must have a lot, and the lot goes through the lay-date and producer checks
        // below; other product types skip them.
        if (stockLevelProduct.ProductType.Code == "rawegg")
        {
            if (stockLevel.Lot == null)
            {
                Snackbar.Add($"stockLevel.Lot null", Severity.Error, c => c.SnackbarVariant = MudBlazor.Variant.Filled);
                return false;
            }

            // A lot laid earlier than the run's LayDate is rejected. For example, a lot laid on
            // day 9 fails against a run set to day 10, while the same day or later passes.
            if (stockLevel.Lot.LayDate < productionRunModel.LayDate)
            {
                Snackbar.Add($"A data de postura não pode ser anterior à data de postura definida para esta produção", Severity.Error, c => c.SnackbarVariant = MudBlazor.Variant.Filled);
                return false;
            }

            // The producer check runs whenever the replenishment already has a supplied line. The
            // first line's producer is compared against the scanned lot.
            if (replenishment.Lines.Count > 0)
            {
                var firstReplenishmentLine = replenishment.Lines.First();
                if (stockLevel.Lot.EggProducerCode != firstReplenishmentLine.StockLevel.Lot.EggProducerCode)
                {
                    Snackbar.Add($"O produtor não pode ser diferente do definido para esta produção", Severity.Error, c => c.SnackbarVariant = MudBlazor.Variant.Filled);
                    return false;
                }
            }
        }


        // Built without a quantity, unlike the return document, and aimed at the run's
        // OriginLocation; the overload called decides how much stock moves.
        var document = await StockMovementHelperService.CreateMSDocumentAsync(CurrentTerminal.Series, stockLevel, productionRunModel.OriginLocation);

        // Save document
        await DocumentService.SaveDocumentAsync(document);
        // The save raises a document event that recalculates the list, after which the unit
        // appears in a replenishment line and a second scan of it starts a return.
        Snackbar.Add($"Movimento de entrada realizado com sucesso.", Severity.Info, c => c.SnackbarVariant = Variant.Filled);

        return true;
    }

    protected async Task<Document?> Save()
    {
        try
        {
            var doc = this.productionRunModel;

            return null;
        }
        catch (Exception ex)
        {
            // Log the error to the console
            await JSRuntime.InvokeVoidAsync("console.error", $"[Save Error] {ex.Message}\n{ex.StackTrace}");

            // Recursively collect messages from the exception chain
            var sb = new StringBuilder();
            // Walks the InnerException chain so each nested message appears on its own line in the
            // dialog.
            while (ex != null)
            {
                sb.AppendLine(ex.Message);
                ex = ex.InnerException;
            }

            // Show the error message to the user
            await DialogService.ShowMessageBox("Erro", $"Erro: {sb}", yesText: "OK");
            return null;
        }
    }

    // Quick Action: Save header data
    protected async Task SaveCurrent()
    {

        // A null result stops here without a message; errors were already shown inside Save.
        var result = await Save();
        if (result == null)
        {
            return;
        }

        await DialogService.ShowMessageBox("Successo", $"Documento Atualizado!", yesText: "OK");
    }

    // Dispose
    public void Dispose()
    {
        // Removes exactly the delegates added in OnInitializedAsync, so the layout and the event
        // store stop calling into this page once it is gone.
        LayoutService.OnTextInputAction -= HandleTextInputAction;
        EntityEventStore.UnregisterHandler<EntityCreatedEvent<Document>>(HandleDocumentCreated);
        EntityEventStore.UnregisterHandler<EntityUpdatedEvent<Document>>(HandleDocumentUpdated);
    }
}
