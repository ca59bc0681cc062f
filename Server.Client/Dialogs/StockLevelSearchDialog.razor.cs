/*
 * Builds a MudBlazor dialog in code that lists stock levels for one product and location and lets
 * the user pick one. Blazor runs OnInitialized before the first render, and it closes the dialog
 * at once if the filter lacks either id. The table pulls its rows through ServerReload, which
 * queries the inventory service with the filter and pages the returned list in memory. Clicking a
 * row stores it in selectedStockLevel. The resulting re-render highlights that row and enables the
 * confirm button. Confirm closes the dialog with the chosen stock level as an Ok result.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using Shared.Data.Filters;
using Shared.Data.Models;
using Shared.Interfaces;

namespace Server.Client.Dialogs
{
    /// <summary>
    /// Dialog component for searching and selecting stock levels from inventory.
    /// </summary>
    /// <remarks>
    /// This dialog displays available stock levels based on product and location filters
    /// and shows the lot code, handling unit reference and quantity of each one.
    /// The dialog requires valid product and location IDs to function properly.
    /// </remarks>
    public class StockLevelSearchDialog : ComponentBase
    {
        /// <summary>
        /// Icon markup given to the search field as its start adornment.
        /// </summary>
        private const string SearchIcon = "<path d=\"M0 0h24v24H0z\" fill=\"none\"/><path d=\"M15.5 14h-.79l-.28-.27C15.41 12.59 16 11.11 16 9.5 16 5.91 13.09 3 9.5 3S3 5.91 3 9.5 5.91 16 9.5 16c1.61 0 3.09-.59 4.23-1.57l.27.28v.79l5 4.99L20.49 19l-4.99-5zm-6 0C7.01 14 5 11.99 5 9.5S7.01 5 9.5 5 14 7.01 14 9.5 11.99 14 9.5 14z\"/>";

        /// <summary>
        /// Supplied as a cascading value by the dialog that hosts this component, and used only to
        /// close it.
        /// </summary>
        [CascadingParameter] private IMudDialogInstance MudDialog { get; set; } = default!;
        /// <summary>
        /// Passed unchanged to the inventory service on every table reload. OnInitialized needs
        /// both ProductId and LocationId to have values, or the dialog closes.
        /// </summary>
        [Parameter] public required InventoryFilter InventoryFilter { get; set; }
        [Inject] private IInventoryService InventoryService { get; set; } = default!;

        public List<StockLevel> items { get; set; } = new();
        /// <summary>
        /// Holds null until a row is clicked, despite the default! initializer. The confirm button
        /// and Confirm both check it for null.
        /// </summary>
        public StockLevel selectedStockLevel { get; set; } = default!;

        /// <summary>
        /// The integer passed to each builder call is a sequence number that Blazor uses to match
        /// elements between renders. Each number must stay fixed for its place in the code, so keep
        /// existing numbers unchanged when editing, and give new calls numbers of their own.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudDialog>(0);
            builder.AddComponentParameter(1, "DefaultFocus", DefaultFocus.FirstChild);
            builder.AddComponentParameter(2, "ContentStyle", "padding: 0; margin: 0");
            builder.AddAttribute(3, "TitleContent", (RenderFragment)(title =>
            {
                title.OpenComponent<MudText>(4);
                title.AddComponentParameter(5, "Align", Align.Center);
                title.AddAttribute(6, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(7, "Items em Stock")));
                title.CloseComponent();
            }));
            builder.AddAttribute(8, "DialogContent", (RenderFragment)(content =>
            {
                content.OpenComponent<MudTable<StockLevel>>(9);
                // The table calls ServerReload for its first page and again on each page change,
                // passing the page index and page size in TableState.
                content.AddComponentParameter(10, "ServerData", new Func<TableState, CancellationToken, Task<TableData<StockLevel>>>(ServerReload));
                content.AddComponentParameter(11, "Dense", true);
                content.AddComponentParameter(12, "Hover", true);
                // The pager below hides the rows-per-page selector, so every page holds at most
                // 100 rows.
                content.AddComponentParameter(13, "RowsPerPage", 100);
                content.AddComponentParameter(14, "Breakpoint", Breakpoint.None);
                content.AddComponentParameter(15, "RowClass", "cursor-pointer");
                // Evaluated for every row on every render, so the highlight follows
                // selectedStockLevel as soon as it changes.
                content.AddComponentParameter(16, "RowClassFunc", new Func<StockLevel, int, string>(SelectedRowClassFunc));
                content.AddComponentParameter(17, "Class", "scrollTable");
                content.AddComponentParameter(18, "SelectedItem", selectedStockLevel);
                // Because the callback is created with this as receiver, invoking it re-renders
                // this component. That re-render updates the row highlight and recomputes the
                // confirm button's Disabled value.
                content.AddComponentParameter(19, "SelectedItemChanged", EventCallback.Factory.Create<StockLevel>(this, value => selectedStockLevel = value));
                content.AddAttribute(20, "ToolBarContent", (RenderFragment)(toolbar =>
                {
                    toolbar.OpenComponent<MudTextField<string>>(21);
                    toolbar.AddComponentParameter(22, "Placeholder", "Pesquisar");
                    toolbar.AddComponentParameter(23, "Adornment", Adornment.Start);
                    toolbar.AddComponentParameter(24, "AdornmentIcon", SearchIcon);
                    toolbar.AddComponentParameter(25, "IconSize", Size.Medium);
                    toolbar.AddComponentParameter(26, "Class", "mt-0");
                    toolbar.CloseComponent();
                }));
                content.AddAttribute(27, "HeaderContent", (RenderFragment)(header =>
                {
                    header.OpenComponent<MudTh>(28);
                    header.AddAttribute(29, "ChildContent", (RenderFragment)(cell => cell.AddContent(30, "Lote")));
                    header.CloseComponent();
                    header.OpenComponent<MudTh>(32);
                    header.AddAttribute(33, "ChildContent", (RenderFragment)(cell => cell.AddContent(34, "HU")));
                    header.CloseComponent();
                    header.OpenComponent<MudTh>(36);
                    header.AddAttribute(37, "ChildContent", (RenderFragment)(cell => cell.AddContent(38, "Quantidade")));
                    header.CloseComponent();
                }));
                content.AddAttribute(39, "RowTemplate", (RenderFragment<StockLevel>)(context => row =>
                {
                    row.OpenComponent<MudTd>(40);
                    row.AddComponentParameter(41, "DataLabel", "Lote");
                    // The null-conditional access leaves the cell empty when a stock level has no
                    // lot, and the same holds for the handling unit below.
                    row.AddAttribute(42, "ChildContent", (RenderFragment)(cell => cell.AddContent(43, context.Lot?.Code)));
                    row.CloseComponent();
                    row.OpenComponent<MudTd>(45);
                    row.AddComponentParameter(46, "DataLabel", "HU");
                    row.AddAttribute(47, "ChildContent", (RenderFragment)(cell => cell.AddContent(48, context.HandlingUnit?.LabelCode)));
                    row.CloseComponent();
                    row.OpenComponent<MudTd>(50);
                    row.AddComponentParameter(51, "DataLabel", "Quantidade");
                    row.AddAttribute(52, "ChildContent", (RenderFragment)(cell =>
                    {
                        // Quantity and the unit abbreviation are written as separate text nodes
                        // with a space between them, for example "12 KG".
                        cell.AddContent(53, context.Quantity);
                        cell.AddContent(54, " ");
                        // UOM is dereferenced directly, so each stock level is expected to carry a
                        // unit of measure.
                        cell.AddContent(55, context.UOM.Abbreviation);
                    }));
                    row.CloseComponent();
                }));
                content.AddAttribute(56, "NoRecordsContent", (RenderFragment)(empty =>
                {
                    empty.OpenComponent<MudText>(57);
                    empty.AddAttribute(58, "ChildContent", (RenderFragment)(text => text.AddContent(59, "No matching records found")));
                    empty.CloseComponent();
                }));
                content.AddAttribute(60, "LoadingContent", (RenderFragment)(loading =>
                {
                    loading.OpenComponent<MudText>(61);
                    loading.AddAttribute(62, "ChildContent", (RenderFragment)(text => text.AddContent(63, "Loading...")));
                    loading.CloseComponent();
                }));
                content.AddAttribute(64, "PagerContent", (RenderFragment)(pager =>
                {
                    pager.OpenComponent<MudTablePager>(65);
                    pager.AddComponentParameter(66, "HideRowsPerPage", true);
                    // MudTablePager fills in the placeholders; with 250 items on the third page
                    // this reads "201-250 de 250".
                    pager.AddComponentParameter(67, "InfoFormat", "{first_item}-{last_item} de {all_items}");
                    pager.CloseComponent();
                }));
                content.CloseComponent();
            }));
            builder.AddAttribute(68, "DialogActions", (RenderFragment)(actions =>
            {
                actions.OpenComponent<MudButton>(69);
                actions.AddComponentParameter(70, "Color", Color.Primary);
                actions.AddComponentParameter(71, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Cancel));
                actions.AddAttribute(72, "ChildContent", (RenderFragment)(text => text.AddContent(73, "Cancelar")));
                actions.CloseComponent();
                actions.OpenComponent<MudButton>(75);
                actions.AddComponentParameter(76, "Color", Color.Primary);
                actions.AddComponentParameter(77, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, Confirm));
                // Recomputed on each render, so the button stays disabled until a row has been
                // selected.
                actions.AddComponentParameter(78, "Disabled", selectedStockLevel == null);
                actions.AddAttribute(79, "ChildContent", (RenderFragment)(text => text.AddContent(80, "Confirmar")));
                actions.CloseComponent();
            }));
            builder.CloseComponent();
        }

        protected override void OnInitialized()
        {
            // Either missing id closes the dialog immediately, since the stock query needs both.
            if (!(InventoryFilter.ProductId.HasValue) || !(InventoryFilter.LocationId.HasValue))
            {
                MudDialog.Close();
            }
        }
        private async Task<TableData<StockLevel>> ServerReload(TableState state, CancellationToken token)
        {
            // The full filtered list is fetched on every reload, and paging is applied afterwards
            // in memory.
            List<StockLevel> list = await InventoryService.GetStockLevelsAsync(InventoryFilter);
            int totalItems = list.Count();
            // Example: Page 2 with PageSize 100 skips 200 items and takes up to 100. From a list
            // of 250 that leaves items 201-250.
            StockLevel[] pagedData = list
                .Skip(state.Page * state.PageSize)
                .Take(state.PageSize)
                .ToArray();

            // TotalItems is the count before paging, so the pager can compute the page count and
            // its info text.
            var result = new TableData<StockLevel>() { TotalItems = totalItems, Items = pagedData };
            return result;
        }

        private string SelectedRowClassFunc(StockLevel element, int rowNumber)
        {
            // Uses StockLevel's == operator, which compares references unless the type defines its
            // own operator. The row gets the class only when it is the selected object.
            if (selectedStockLevel != null && selectedStockLevel == element)
            {
                return "selected";
            }
            else
            {
                // An empty string adds no class, so unselected rows keep only the "cursor-pointer"
                // RowClass.
                return string.Empty;
            }
        }

        /// <summary>
        /// Closes the dialog without passing a stock level back.
        /// </summary>
        private void Cancel() => MudDialog.Close();

        private void Confirm()
        {
            // Guards the close with a result even though the button is already disabled while
            // nothing is selected.
            if (selectedStockLevel == null)
            {
                return;
            }
            // The Ok result carries the chosen stock level back to whoever awaits the dialog's
            // result.
            MudDialog.Close(DialogResult.Ok(selectedStockLevel));
        }
    }
}
