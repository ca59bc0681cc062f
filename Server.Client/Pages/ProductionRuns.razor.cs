/*
 * Loads the production runs that are not finished and keeps the list current. On initialization it
 * shows the cascaded loader, loads the runs with their related entities, then subscribes to
 * production run change events. Each change event reloads the whole list and re-renders the page.
 * Dispose removes the same handler. A settings panel is toggled through a flag, and pressing Enter
 * in the barcode field closes it and shows an informational snackbar.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using Server.Client.Components;
using Server.Client.Dialogs;
using Shared.Data.Entities;
using Shared.Events;
using Shared.Events.Interfaces;
using Shared.Interfaces;
using Shared.Services;
using System.Text.Json;

namespace Server.Client.Pages;

[Route("/ProductionRuns")]
public partial class ProductionRuns : ComponentBase, IDisposable
{
    #region [ Properties ]

    [Inject]
    private ISnackbar Snackbar { get; set; }

    [Inject]
    private NavigationManager NavigationManager { get; set; }

    [Inject]
    private IEntityEventStore EntityEventStore { get; set; }

    [Inject]
    private IProductionRunService ProductionRunService { get; set; }

    [Inject]
    private IDialogService DialogService { get; set; }

    [CascadingParameter(Name = "ChangeLoaderVisibility")]
    public Action<bool> ChangeLoaderVisibility { get; set; }

    [CascadingParameter(Name = "OnTerminalSettingsClick")]
    public required EventCallback<MouseEventArgs> OnTerminalSettingsClick { get; set; }

    bool isLoading = false;
    #endregion

    protected override async Task OnInitializedAsync()
    {
        isLoading = true;
        ChangeLoaderVisibility.Invoke(true);

        // The first load finishes before the change handler is registered, so the handler is added
        // only after the initial list exists.
        await RefreshProductionRuns();
        // Dispose passes this same method to UnregisterHandler, so both calls must keep naming the
        // same handler.
        EntityEventStore.RegisterHandler<EntityChangedEvent<ProductionRun>>(HandleProductionRunChanged);

        isLoading = false;
        ChangeLoaderVisibility.Invoke(false);
    }

    private void HandleProductionRunChanged(EntityChangedEvent<ProductionRun> evt)
    {
        // The event may be raised outside the renderer's context, so both the reload and
        // StateHasChanged run through InvokeAsync. The returned task is not awaited, so the
        // handler returns before the refresh completes.
        InvokeAsync(async () =>
        {
            await RefreshProductionRuns();
            StateHasChanged();
        });
    }
    private string GetProductionRunLink(Guid productionRunId)
    {
        return $"ProductionRuns/{productionRunId}";
    }
    protected async Task RefreshProductionRuns()
    {

        // The strings name the related entities and nested paths that are loaded along with each
        // run.
        var runs = await ProductionRunService.GetUnfinishedAsync([
            "EggGrader",
            "EggGrader.PackingCenterLocation",
            "EggProductionSystem",
            "ProductionRunStatus"]);

        // The list is replaced, not modified in place, and stays null until this first completes.
        this.productionRuns = runs.ToList();
    }
    private bool isSettingsOpen;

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

    private async Task HandleBarcodeKeyDown((KeyboardEventArgs, string) parameters)
    {
        // Either the physical key code or the produced key value can match, so an Enter sent by a
        // scanner or a keyboard both count.
        if (parameters.Item1.Code == "Enter" || parameters.Item1.Key == "Enter") // Handle Enter key
        {
            CloseSettings();
            Snackbar.Add("Não implementado", Severity.Info, c => c.SnackbarVariant = Variant.Filled);
        }
        // This only gives the method an awaited task to match its async signature.
        await Task.CompletedTask;
    }

    private void GoHome()
    {
        NavigationManager.NavigateTo("/scan-terminal");
    }

    private SettingsComponent settingsComponent;
    List<ProductionRun> productionRuns;

    public void Dispose()
    {
        EntityEventStore.UnregisterHandler<EntityChangedEvent<ProductionRun>>(HandleProductionRunChanged);
    }
};
