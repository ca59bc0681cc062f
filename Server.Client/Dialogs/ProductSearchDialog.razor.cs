/*
 * A MudBlazor dialog that lets the user pick one product from a paged, searchable table and
 * returns it. The table loads its rows through ServerReload, which fetches every product matching
 * the ProductFilter parameter, narrows them by the typed search term, looks up current stock for
 * all remaining products in one inventory call, and then cuts out the requested page. Typing in
 * the toolbar field stores the term in _searchTerm and asks the captured _table to reload, so
 * those two fields are the state shared between the search box and the loader. The table's
 * selected item is kept in selectedProduct, which drives both the row highlight and whether
 * Confirm is enabled. Confirm closes with the product's entity as an Ok result, and Cancel closes
 * with no product.
 */
using Blazored.LocalStorage;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

using MudBlazor;

using Server.Client.Services;

using Shared.Common;
using Shared.Common.Models;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Interfaces;
using Shared.Services;

namespace Server.Client.Dialogs;

public class ProductSearchDialog : ComponentBase {
    /// <summary>
    /// Supplied by the enclosing MudBlazor dialog host; Cancel and Confirm both close the dialog
    /// through it.
    /// </summary>
    [CascadingParameter] private IMudDialogInstance MudDialog { get; set; } = default!;

    /// <summary>
    /// Passed as is to ProductService on every reload; the search term is applied afterwards, in
    /// memory, not through this filter.
    /// </summary>
    [Parameter] public ProductFilter ProductFilter { get; set; } = null!;

    [Inject]
    private IProductService ProductService { get; set; } = null!;
    [Inject]
    private IInventoryService InventoryService { get; set; } = null!;

    private List<ProductModel> products { get; set; } = new();
    /// <summary>
    /// Written by the table's SelectedItemChanged callback and read by SelectedRowClassFunc, the
    /// Confirm button's Disabled flag and Confirm itself.
    /// </summary>
    private ProductModel? selectedProduct { get; set; }
    /// <summary>
    /// Set by the reference capture when the table renders; stays null until then, which is why
    /// OnSearchChanged checks it.
    /// </summary>
    private MudTable<ProductModel>? _table;
    private string? _searchTerm;

    /// <summary>
    /// Sequence numbers must stay constant for each call site so Blazor's diff can match frames
    /// between renders; keep them unique and fixed when adding elements.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder) {
        builder.OpenComponent<MudDialog>(0);
        builder.AddAttribute(1, "DefaultFocus", DefaultFocus.FirstChild);
        builder.AddAttribute(2, "ContentStyle", "padding: 0; margin: 0");
        builder.AddAttribute(3, "TitleContent", (RenderFragment)(titleBuilder => {
            titleBuilder.OpenComponent<MudText>(4);
            titleBuilder.AddAttribute(5, "Align", Align.Center);
            titleBuilder.AddAttribute(6, "ChildContent", (RenderFragment)(textBuilder => {
                textBuilder.AddContent(7, "Pesquisa Produto");
            }));
            titleBuilder.CloseComponent();
        }));
        builder.AddAttribute(8, "DialogContent", (RenderFragment)(contentBuilder => {
            contentBuilder.OpenComponent<MudTable<ProductModel>>(9);
            // The table calls ServerReload on first load, on page changes, and whenever
            // ReloadServerData is invoked from the search box.
            contentBuilder.AddAttribute(10, "ServerData", new Func<TableState, CancellationToken, Task<TableData<ProductModel>>>(ServerReload));
            contentBuilder.AddAttribute(11, "Dense", true);
            contentBuilder.AddAttribute(12, "Hover", true);
            // This arrives in ServerReload as state.PageSize, so each page holds up to 100 rows.
            contentBuilder.AddAttribute(13, "RowsPerPage", 100);
            contentBuilder.AddAttribute(14, "Breakpoint", Breakpoint.None);
            contentBuilder.AddAttribute(15, "RowClass", "cursor-pointer");
            // Evaluated per row on every render, so the highlight follows selectedProduct without
            // extra state.
            contentBuilder.AddAttribute(16, "RowClassFunc", new Func<ProductModel, int, string>(SelectedRowClassFunc));
            contentBuilder.AddAttribute(17, "Class", "scrollTable");
            contentBuilder.AddAttribute(18, "SelectedItem", selectedProduct);
            // Updating selectedProduct through an EventCallback re-renders this component, which
            // re-evaluates the Confirm button's Disabled flag.
            contentBuilder.AddAttribute(19, "SelectedItemChanged", EventCallback.Factory.Create<ProductModel>(this, value => { selectedProduct = value; }));
            contentBuilder.AddAttribute(20, "ToolBarContent", (RenderFragment)(toolBarBuilder => {
                toolBarBuilder.OpenComponent<MudTextField<string>>(21);
                toolBarBuilder.AddAttribute(22, "Clearable", true);
                toolBarBuilder.AddAttribute(23, "ValueChanged", EventCallback.Factory.Create<string>(this, s => OnSearchChanged(s)));
                // Immediate with a 300 ms debounce sends ValueChanged once typing pauses, instead
                // of waiting for blur, so each pause triggers one reload.
                toolBarBuilder.AddAttribute(24, "Immediate", true);
                toolBarBuilder.AddAttribute(25, "DebounceInterval", 300d);
                toolBarBuilder.AddAttribute(26, "Placeholder", "Pesquisar");
                toolBarBuilder.AddAttribute(27, "Adornment", Adornment.Start);
                toolBarBuilder.AddAttribute(28, "AdornmentIcon", Icons.Material.Filled.Search);
                toolBarBuilder.AddAttribute(29, "IconSize", Size.Medium);
                toolBarBuilder.AddAttribute(30, "Class", "mt-0");
                toolBarBuilder.CloseComponent();
            }));
            contentBuilder.AddAttribute(31, "HeaderContent", (RenderFragment)(headerBuilder => {
                headerBuilder.OpenComponent<MudTh>(32);
                headerBuilder.AddAttribute(33, "ChildContent", (RenderFragment)(cellBuilder => {
                    cellBuilder.AddContent(34, "Referência");
                }));
                headerBuilder.CloseComponent();

                headerBuilder.OpenComponent<MudTh>(36);
                headerBuilder.AddAttribute(37, "ChildContent", (RenderFragment)(cellBuilder => {
                    cellBuilder.AddContent(38, "Nome");
                }));
                headerBuilder.CloseComponent();

                headerBuilder.OpenComponent<MudTh>(40);
                headerBuilder.AddAttribute(41, "ChildContent", (RenderFragment)(cellBuilder => {
                    cellBuilder.AddContent(42, "Stock Atual");
                }));
                headerBuilder.CloseComponent();
            }));
            contentBuilder.AddAttribute(43, "RowTemplate", (RenderFragment<ProductModel>)(context => rowBuilder => {
                rowBuilder.OpenComponent<MudTd>(44);
                rowBuilder.AddAttribute(45, "DataLabel", "Referencia");
                rowBuilder.AddAttribute(46, "ChildContent", (RenderFragment)(cellBuilder => {
                    cellBuilder.AddContent(47, context.Reference);
                }));
                rowBuilder.CloseComponent();

                rowBuilder.OpenComponent<MudTd>(49);
                rowBuilder.AddAttribute(50, "DataLabel", "Nome");
                rowBuilder.AddAttribute(51, "ChildContent", (RenderFragment)(cellBuilder => {
                    cellBuilder.AddContent(52, context.Name);
                }));
                rowBuilder.CloseComponent();

                rowBuilder.OpenComponent<MudTd>(54);
                rowBuilder.AddAttribute(55, "DataLabel", "Stock Atual");
                rowBuilder.AddAttribute(56, "ChildContent", (RenderFragment)(cellBuilder => {
                    // Shows up to six decimals and drops trailing zeros: 12.500 renders as "12.5"
                    // and 3 as "3".
                    cellBuilder.AddContent(57, context.CurrentStock.ToString("0.######"));
                }));
                rowBuilder.CloseComponent();
            }));
            contentBuilder.AddAttribute(58, "NoRecordsContent", (RenderFragment)(noRecordsBuilder => {
                noRecordsBuilder.OpenComponent<MudText>(59);
                noRecordsBuilder.AddAttribute(60, "ChildContent", (RenderFragment)(textBuilder => {
                    textBuilder.AddContent(61, "No matching records found");
                }));
                noRecordsBuilder.CloseComponent();
            }));
            contentBuilder.AddAttribute(62, "LoadingContent", (RenderFragment)(loadingBuilder => {
                loadingBuilder.OpenComponent<MudText>(63);
                loadingBuilder.AddAttribute(64, "ChildContent", (RenderFragment)(textBuilder => {
                    textBuilder.AddContent(65, "Loading...");
                }));
                loadingBuilder.CloseComponent();
            }));
            contentBuilder.AddAttribute(66, "PagerContent", (RenderFragment)(pagerBuilder => {
                pagerBuilder.OpenComponent<MudTablePager>(67);
                pagerBuilder.AddAttribute(68, "HideRowsPerPage", true);
                pagerBuilder.AddAttribute(69, "InfoFormat", "{first_item}-{last_item} de {all_items}");
                pagerBuilder.CloseComponent();
            }));
            // Captures the MudTable instance so OnSearchChanged can force a server reload.
            contentBuilder.AddComponentReferenceCapture(70, value => { _table = (MudTable<ProductModel>)value; });
            contentBuilder.CloseComponent();
        }));
        builder.AddAttribute(71, "DialogActions", (RenderFragment)(actionsBuilder => {
            actionsBuilder.OpenComponent<MudButton>(72);
            actionsBuilder.AddAttribute(73, "Color", Color.Primary);
            actionsBuilder.AddAttribute(74, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Cancel));
            actionsBuilder.AddAttribute(75, "ChildContent", (RenderFragment)(buttonBuilder => {
                buttonBuilder.AddContent(76, "Cancelar");
            }));
            actionsBuilder.CloseComponent();

            actionsBuilder.OpenComponent<MudButton>(78);
            actionsBuilder.AddAttribute(79, "Color", Color.Primary);
            actionsBuilder.AddAttribute(80, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Confirm));
            // Recomputed on each render; the button stays disabled until a row has been selected.
            actionsBuilder.AddAttribute(81, "Disabled", selectedProduct is null);
            actionsBuilder.AddAttribute(82, "ChildContent", (RenderFragment)(buttonBuilder => {
                buttonBuilder.AddContent(83, "Confirmar");
            }));
            actionsBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

    protected override async Task OnInitializedAsync()
    {
        await Task.CompletedTask;
    }

    /// <summary>
    /// Stores the term before reloading, because ServerReload reads _searchTerm rather than
    /// receiving it as an argument.
    /// </summary>
    private async Task OnSearchChanged(string value) {
        _searchTerm = value;

        if ( _table is not null ) {
            await _table.ReloadServerData();
        }
    }

    /// <summary>
    /// Loads the full product list on every call and does filtering and paging in memory. Example:
    /// 250 products match and the user is on page index 2 with a page size of 100; the method skips
    /// 200, returns the remaining 50, and reports TotalItems as 250 so the pager shows "201-250 de
    /// 250".
    /// </summary>
    private async Task<TableData<ProductModel>> ServerReload(TableState state, CancellationToken token) {
        var data = await ProductService.GetAllAsync(ProductFilter);

        // Copied into a local before filtering, so the lambda uses the term as it was at this
        // point.
        var searchTerm = _searchTerm;
        if ( !string.IsNullOrWhiteSpace(searchTerm) ) {
            // Case-insensitive substring match on Name only; when a term is present, products with
            // a null Name are dropped.
            data = data.Where(p => p.Name != null && p.Name.Contains(searchTerm, StringComparison.OrdinalIgnoreCase)).ToList();
        }

        // Bulk fetch stock for all products
        var productIds = data.Select(p => p.Id!.Value).ToList();
        // An empty filter, so stock is requested for every filtered product and not only for the
        // current page.
        InventoryFilter inventoryFilter = new InventoryFilter();
        var productStocks = await InventoryService.GetCurrentStockForProductsAsync(productIds, inventoryFilter);

        return new TableData<ProductModel>()
               {
                   TotalItems = data.Count(),
                   Items = data.Skip(state.Page * state.PageSize).Take(state.PageSize).ToArray().Select(p => {
                                                                                                           // Items is a lazy projection, so a fresh
                                                                                                           // ProductModel is built each time the table
                                                                                                           // enumerates it; products without an entry in
                                                                                                           // productStocks keep the CurrentStock the
                                                                                                           // constructor gives them.
                                                                                                           var model = new ProductModel(p);
                                                                                                           // Assign stock if available
                                                                                                           if ( productStocks.TryGetValue(model.Id.Value, out var stock) ) {
                                                                                                               model.CurrentStock = stock;
                                                                                                           }
                                                                                                           return model;
                                                                                                       })
               };
    }

    private void RowClickEvent(TableRowClickEventArgs<ProductModel> tableRowClickEventArgs) {}
    /// <summary>
    /// Compares by Id instead of by reference, because every reload and enumeration creates new
    /// ProductModel instances, so the selected object is never the same instance as the rendered
    /// row.
    /// </summary>
    private string SelectedRowClassFunc(ProductModel element, int rowNumber) {
        if ( selectedProduct != null && selectedProduct.Id == element.Id )
        {
             return "selected";
        }
        else
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Closes without passing a product, so callers receive no selection.
    /// </summary>
    private void Cancel() => MudDialog.Close();
    /// <summary>
    /// Guarded because the button's Disabled flag is only refreshed on render; returns the entity
    /// from GetEntity, not the view model.
    /// </summary>
    private void Confirm() {
        if ( selectedProduct is null ) { return; }

        var product = selectedProduct.GetEntity();

        MudDialog.Close(DialogResult.Ok(product));
    }
}
