/*
 * Transport page that opens two modal dialogs, one for document barcodes and one for document
 * integration. Both use the same centered, full-width options with a header, and a backdrop click
 * does not close them. Initialization shows the cascaded loader and hides it again right away.
 * GoHome navigates to the scan terminal route.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using MudBlazor;
using Server.Client.Dialogs;
using Shared.Interfaces;

namespace Server.Client.Pages;

[Route("/Transport")]
public partial class Transport : ComponentBase
{
    #region [ Properties ]

    [Inject]
    private IJSRuntime JSRuntime { get; set; }

    [Inject]
    private IDocumentStatusService DocumentStatusService { get; set; }

    [Inject]
    private IDocumentTypeService DocumentTypeService { get; set; }

    [Inject]
    private IDocumentService DocumentService { get; set; }

    [Inject]
    private IDialogService DialogService { get; set; }

    [Inject]
    private NavigationManager NavigationManager { get; set; }


    [CascadingParameter(Name = "ChangeLoaderVisibility")]
    public Action<bool> ChangeLoaderVisibility { get; set; }

    bool isLoading = false;
    #endregion

    protected override async Task OnInitializedAsync()
    {
        isLoading = true;
        // Nothing runs between showing and hiding the loader, so it is hidden as soon as it is
        // shown.
        ChangeLoaderVisibility.Invoke(true);

        ChangeLoaderVisibility.Invoke(false);
        isLoading = false;

        await Task.CompletedTask;
    }
    protected async Task ShowBarcodeDialog()
    {
        var options = new DialogOptions
        {
            Position = DialogPosition.Center,
            BackdropClick = false,
            NoHeader = false,
            FullWidth = true
        };

        // The dialog is given a null title and no parameters, so it starts only with its own
        // defaults.
        var dialog = await DialogService.ShowAsync<DocumentBarcodeDialog>(null, new DialogParameters(), options);

        // Awaiting Result keeps the method running until the user closes the dialog.
        var result = await dialog.Result;
    }
    protected async Task ShowIntegrationDialog()
    {
        var options = new DialogOptions
        {
            Position = DialogPosition.Center,
            BackdropClick = false,
            NoHeader = false,
            FullWidth = true
        };

        // Same options and call as the barcode dialog, only the dialog type differs.
        var dialog = await DialogService.ShowAsync<DocumentIntegrationDialog>(null, new DialogParameters(), options);

        var result = await dialog.Result;
    }
    private void GoHome()
    {
        NavigationManager.NavigateTo("/scan-terminal");
    }


};
