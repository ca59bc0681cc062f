/*
 * Renders a MudBlazor dialog, built by hand in BuildRenderTree, that lets the user search
 * suppliers in a table paged on the server and pick one. The table gets each page through
 * ServerReload, which asks ISupplierService for that page using the current search term and the
 * SupplierFilter parameter. Typing in the toolbar field stores the term after a debounce and makes
 * the captured table reload. Selecting a row sets selectedSupplier, which highlights that row and
 * enables the confirm button. Confirm closes the dialog with that supplier as an Ok result, and
 * the cancel button cancels the dialog.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.DI;
using Shared.Interfaces;

namespace Server.Client.Dialogs;

public class SupplierSearchDialog : ComponentBase
{
    /// <summary>
    /// SVG inner markup used as the start adornment icon of the search field.
    /// </summary>
    private const string SearchIcon = "<path d=\"M0 0h24v24H0z\" fill=\"none\"/><path d=\"M15.5 14h-.79l-.28-.27C15.41 12.59 16 11.11 16 9.5 16 5.91 13.09 3 9.5 3S3 5.91 3 9.5 5.91 16 9.5 16c1.61 0 3.09-.59 4.23-1.57l.27.28v.79l5 4.99L20.49 19l-4.99-5zm-6 0C7.01 14 5 11.99 5 9.5S7.01 5 9.5 5 14 7.01 14 9.5 11.99 14 9.5 14z\"/>";

    /// <summary>
    /// Provided by the enclosing MudBlazor dialog, and both action buttons end the dialog through
    /// it.
    /// </summary>
    [CascadingParameter] IMudDialogInstance MudDialog { get; set; } = null!;
    /// <summary>
    /// Passed unchanged, together with the search term, to every page request.
    /// </summary>
    [Parameter] public SupplierFilter SupplierFilter { get; set; } = null!;
    [Inject] private ISupplierService SupplierService { get; set; }
    /// <summary>
    /// Stays null until a row is selected. While it is null the confirm button is disabled and no
    /// row gets the "selected" class.
    /// </summary>
    public Supplier selectedSupplier { get; set; }
    public List<Supplier> suppliers { get; set; } = new();
    /// <summary>
    /// Set by the reference capture in BuildTable, so it is null until the table has rendered once.
    /// </summary>
    private MudTable<Supplier> _table;
    private string _searchTerm;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Blazor diffs by sequence number, so each number must stay fixed to its source position.
        // Each nested fragment writes to its own builder, so its numbers only need to be distinct
        // inside that fragment.
        builder.OpenComponent<MudDialog>(0);
        builder.AddComponentParameter(1, "DefaultFocus", DefaultFocus.FirstChild);
        builder.AddComponentParameter(2, "ContentStyle", "padding: 0; margin: 0");
        builder.AddAttribute(3, "TitleContent", (RenderFragment)(title =>
        {
            title.OpenComponent<MudText>(4);
            title.AddComponentParameter(5, "Align", Align.Center);
            title.AddAttribute(6, "ChildContent", Text("Pesquisa Fornecedor"));
            title.CloseComponent();
        }));
        builder.AddAttribute(7, "DialogContent", (RenderFragment)BuildTable);
        builder.AddAttribute(8, "DialogActions", (RenderFragment)(actions =>
        {
            actions.OpenComponent<MudButton>(9);
            actions.AddComponentParameter(10, "Color", Color.Secondary);
            actions.AddComponentParameter(11, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => MudDialog.Cancel()));
            actions.AddAttribute(12, "ChildContent", Text("Cancelar"));
            actions.CloseComponent();

            actions.OpenComponent<MudButton>(13);
            actions.AddComponentParameter(14, "Color", Color.Primary);
            actions.AddComponentParameter(15, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Confirm));
            // This is evaluated on each render. The selection callback is created with this
            // component as receiver, so setting selectedSupplier causes a re-render that enables
            // the button.
            actions.AddComponentParameter(16, "Disabled", selectedSupplier == null);
            actions.AddAttribute(17, "ChildContent", Text("Confirmar"));
            actions.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private void BuildTable(RenderTreeBuilder table)
    {
        table.OpenComponent<MudTable<Supplier>>(0);
        // MudTable calls ServerReload for each page change and for each explicit ReloadServerData
        // call.
        table.AddComponentParameter(1, "ServerData", new Func<TableState, CancellationToken, Task<TableData<Supplier>>>(ServerReload));
        table.AddComponentParameter(2, "Dense", true);
        table.AddComponentParameter(3, "Hover", true);
        // The page size is fixed because the pager below hides the rows-per-page selector.
        table.AddComponentParameter(4, "RowsPerPage", 100);
        table.AddComponentParameter(5, "Breakpoint", Breakpoint.None);
        table.AddComponentParameter(6, "RowClass", "cursor-pointer");
        table.AddComponentParameter(7, "RowClassFunc", new Func<Supplier, int, string>(SelectedRowClassFunc));
        table.AddComponentParameter(8, "Class", "scrollTable");
        // Together with SelectedItemChanged this forms a two-way binding between the table
        // selection and selectedSupplier.
        table.AddComponentParameter(9, "SelectedItem", selectedSupplier);
        table.AddComponentParameter(10, "SelectedItemChanged", EventCallback.Factory.Create<Supplier>(this, value => selectedSupplier = value));
        table.AddAttribute(11, "ToolBarContent", (RenderFragment)(toolbar =>
        {
            toolbar.OpenComponent<MudTextField<string>>(12);
            // Because of Immediate and the 300 ms debounce, OnSearchChanged runs after the user
            // pauses typing, not only when the field loses focus.
            toolbar.AddComponentParameter(13, "ValueChanged", EventCallback.Factory.Create<string>(this, OnSearchChanged));
            toolbar.AddComponentParameter(14, "Immediate", true);
            toolbar.AddComponentParameter(15, "DebounceInterval", 300d);
            toolbar.AddComponentParameter(16, "Placeholder", "Pesquisar");
            toolbar.AddComponentParameter(17, "Adornment", Adornment.Start);
            toolbar.AddComponentParameter(18, "AdornmentIcon", SearchIcon);
            toolbar.AddComponentParameter(19, "Clearable", true);
            toolbar.AddComponentParameter(20, "IconSize", Size.Medium);
            toolbar.AddComponentParameter(21, "Class", "mt-0");
            toolbar.CloseComponent();
        }));
        table.AddAttribute(22, "HeaderContent", (RenderFragment)(header =>
        {
            header.OpenComponent<MudTh>(23);
            header.AddAttribute(24, "ChildContent", Text("Código"));
            header.CloseComponent();
            header.OpenComponent<MudTh>(25);
            header.AddAttribute(26, "ChildContent", Text("Nome"));
            header.CloseComponent();
        }));
        table.AddAttribute(27, "RowTemplate", (RenderFragment<Supplier>)(supplier => row =>
        {
            row.OpenComponent<MudTd>(28);
            row.AddComponentParameter(29, "DataLabel", "Código");
            row.AddAttribute(30, "ChildContent", Text(supplier.Code));
            row.CloseComponent();
            row.OpenComponent<MudTd>(31);
            row.AddComponentParameter(32, "DataLabel", "Nome");
            row.AddAttribute(33, "ChildContent", Text(supplier.Name));
            row.CloseComponent();
        }));
        table.AddAttribute(34, "NoRecordsContent", TextBlock("No matching records found"));
        table.AddAttribute(35, "LoadingContent", TextBlock("Loading..."));
        table.AddAttribute(36, "PagerContent", (RenderFragment)(pager =>
        {
            pager.OpenComponent<MudTablePager>(37);
            pager.AddComponentParameter(38, "HideRowsPerPage", true);
            // For example, the first page of 250 matches shows "1-100 de 250".
            pager.AddComponentParameter(39, "InfoFormat", "{first_item}-{last_item} de {all_items}");
            pager.CloseComponent();
        }));
        // Keeps the table instance so that OnSearchChanged can trigger a reload.
        table.AddComponentReferenceCapture(40, value => _table = (MudTable<Supplier>)value);
        table.CloseComponent();
    }

    /// <summary>
    /// Wraps plain text as a fragment so it can be passed as ChildContent.
    /// </summary>
    private static RenderFragment Text(string text) => content => content.AddContent(0, text);

    private static RenderFragment TextBlock(string text) => content =>
    {
        content.OpenComponent<MudText>(0);
        content.AddAttribute(1, "ChildContent", Text(text));
        content.CloseComponent();
    };

    private async Task OnSearchChanged(string value)
    {
        Console.WriteLine("Search changed: " + value);
        // The term is stored before the reload because ServerReload reads it from this field, not
        // from a parameter.
        _searchTerm = value;
        if (_table != null)
        {
            await _table.ReloadServerData();
        }
    }
    private async Task<TableData<Supplier>> ServerReload(TableState state, CancellationToken token)
    {
        // MudTable counts pages from zero, while the service gets a page number one higher. For
        // example, state.Page 0 with a PageSize of 100 requests page 1 of 100 items.
        var response = await SupplierService.GetPaginatedAsync(state.Page + 1, state.PageSize, _searchTerm, SupplierFilter);
        var pagedData = new TableData<Supplier>() { TotalItems = response.TotalItems, Items = response.Items};
        return pagedData;
    }

    private void RowClickEvent(TableRowClickEventArgs<Product> tableRowClickEventArgs)
    {

    }
    
    /// <summary>
    /// Matches by Id rather than by reference, so the chosen supplier is still highlighted when a
    /// reloaded page contains a supplier object with the same Id.
    /// </summary>
    private string SelectedRowClassFunc(Supplier element, int rowNumber)
    {
        if (selectedSupplier != null && selectedSupplier.Id == element.Id)
        {
            return "selected";
        }
        else
        {
            return string.Empty;
        }
    }
    
    /// <summary>
    /// Returns early when nothing is selected, even though the button is also disabled in that
    /// case.
    /// </summary>
    void Confirm()
    {
        if (selectedSupplier == null)
        {
            return;
        }
        MudDialog.Close(DialogResult.Ok(selectedSupplier));
    }


}
