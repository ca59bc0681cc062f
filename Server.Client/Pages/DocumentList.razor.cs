/*
 * Lists the open documents of one document type, picked by matching the DocType parameter against
 * document type codes, and lets the user jump to a document by barcode or start a new one.
 * Initialization resolves the type, loads its open documents with related entities newest first,
 * then subscribes to document change events and to text input from the layout service. Dispose
 * removes both subscriptions. A barcode, whether typed with Enter or received as text input, is
 * looked up and opens that document only if it belongs to the current type.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using Server.Client.Components;
using Server.Client.Services;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Events;
using Shared.Events.Interfaces;
using Shared.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Server.Client.Pages;

#pragma warning disable CA1001 // Types that own disposable fields should be disposable

public partial class DocumentList
{
    [Inject]
    private ISnackbar Snackbar { get; set; } = null!;
    [Inject]
    private NavigationManager NavigationManager { get; set; } = null!;
    [Inject]
    private LayoutService LayoutService { get; set; } = null!;
    [Inject]
    private IEntityEventStore EntityEventStore { get; set; } = null!;
    [Inject]
    private IDocumentTypeService DocumentTypeService { get; set; } = null!;
    [Inject]
    private IDocumentStatusService DocumentStatusService { get; set; } = null!;
    [Inject]
    IDocumentService DocumentService { get; set; } = null!;

    [Inject]
    private IDialogService DialogService { get; set; } = null!;

    [CascadingParameter(Name = "ChangeLoaderVisibility")]
    public Action<bool> ChangeLoaderVisibility { get; set; } = null!;
    [CascadingParameter(Name = "OnTerminalSettingsClick")]
    public required EventCallback<MouseEventArgs> OnTerminalSettingsClick { get; set; }

    [Parameter]
    public string DocType { get; set; } = string.Empty;

    private bool isLoading = false;
    private SettingsComponent settingsComponent = null!;

    List<Document> documents = null!;

    DocumentType documentType = null!;

    bool isSettingsOpen;

    private string Title => documentType?.Description ?? "Loading";

    protected override async Task OnInitializedAsync()
    {
        this.isLoading = true;

        this.ChangeLoaderVisibility.Invoke(true);
        await Task.WhenAll(
            RefreshDocumentTypes()
        );

        // RefreshDocuments reads documentType, so it must run only after RefreshDocumentTypes has
        // completed.
        await RefreshDocuments();

        // Subscriptions are added after the first load, so no change event can trigger a reload
        // before documentType is set.
        this.EntityEventStore.RegisterHandler<EntityChangedEvent<Document>>(HandleDocumentChanged);
        this.LayoutService.OnTextInputAction += HandleTextInputAction;

        this.isLoading = false;

        this.ChangeLoaderVisibility.Invoke(false);
    }

    /// <summary>
    /// Any change to any Document reloads the whole list. InvokeAsync runs the reload and
    /// StateHasChanged on the component's dispatcher, which StateHasChanged requires when the event
    /// arrives from outside it.
    /// </summary>
    private void HandleDocumentChanged(EntityChangedEvent<Document> evt)
    {
        InvokeAsync(async () =>
        {
            await RefreshDocuments();
            StateHasChanged();
        });
    }

    /// <summary>
    /// Event delegates return void, so the handler is async void and the caller does not await the
    /// lookup.
    /// </summary>
    private async void HandleTextInputAction(string text)
    {
        await this.ProcessBarcode(text);
    }

    private string GetDocumentLink(string docType, string barcode)
    {
        return $"Documents/{docType}/{barcode}";
    }

    protected async Task RefreshDocumentTypes()
    {
        var documentTypeList = await DocumentTypeService.GetAllAsync();
        // First throws InvalidOperationException when no type has a code exactly equal to DocType,
        // so an unknown DocType makes initialization fail.
        documentType = documentTypeList.First(dt => dt.Code == this.DocType);
    }

    protected async Task RefreshDocuments()
    {
        List<Document> list;
        // Only documents of the current type in the open status are requested. Reading Id.Value
        // throws if the resolved type has no Id.
        DocumentFilter filter = new() { DocumentTypeId = documentType.Id.Value, DocumentStatusId = DocumentStatus.OpenId };

        list = await DocumentService.GetAllAsync(
            filter,
            includes: new string[]
            {
                nameof(Document.DocumentStatus),
                nameof(Document.DocumentType),
                nameof(Document.OriginLocation),
                nameof(Document.DestinationLocation),
                nameof(Document.Customer),
                nameof(Document.Supplier)
            });

        // Ordering is applied in memory after loading, so the newest CreatedAt comes first
        // whatever order the service returns.
        list = list.OrderByDescending(d => d.CreatedAt).ToList();

        this.documents = list;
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

    private async Task HandleBarcodeKeyDown((KeyboardEventArgs args, string value) parameters)
    {
        // A match on either the physical key code or the logical key value counts as Enter, so
        // other keystrokes do nothing.
        if (parameters.args.Code == "Enter" || parameters.args.Key == "Enter")
        {
            string text = parameters.value;
            this.CloseSettings();
            await this.ProcessBarcode(text);
        }

        await Task.CompletedTask;
    }

    protected async Task ProcessBarcode(string barcodeText)
    {
        var document = await DocumentService.FindByBarcodeAsync(barcodeText);

        // A barcode belonging to another document type gets the same not-found error as an unknown
        // barcode, and the page stays put.
        if (document is null || document.DocumentTypeCode != this.documentType.Code)
        {
            Snackbar.Add($"Documento não encontrado", Severity.Error, c => c.SnackbarVariant = Variant.Filled);
            return;
        }

        this.NavigationManager.NavigateTo($"/scan-terminal/Documents/{this.documentType.Code}/{document.Barcode}");
    }

    private void GoHome()
    {
        this.NavigationManager.NavigateTo("/scan-terminal");
    }

    private void CreateDocument()
    {
        // Guards the case where the type has not yet been resolved, because the route needs its
        // code.
        if (this.documentType is null)
        {
            return;
        }

        this.NavigationManager.NavigateTo($"/scan-terminal/Documents/{this.documentType.Code}/new");

    }

    private void CreateFromRF()
    {
        if (this.documentType is null)
        {
            return;
        }

        // Uses the same new-document route as CreateDocument but adds the fromRF=true query flag.
        this.NavigationManager.NavigateTo($"/scan-terminal/Documents/{this.documentType.Code}/new?fromRF=true");

    }

    public void Dispose()
    {
        // Detaches from the layout service and the event store so a disposed page no longer
        // receives scanned text or reloads on document changes.
        this.LayoutService.OnTextInputAction -= HandleTextInputAction;
        this.EntityEventStore.UnregisterHandler<EntityChangedEvent<Document>>(HandleDocumentChanged);
    }
}
