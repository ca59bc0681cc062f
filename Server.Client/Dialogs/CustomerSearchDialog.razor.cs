/*
 * Shows a MudBlazor dialog where the user pages through customers from ICustomerService, narrows
 * them by a search term and an optional pending-orders switch, and picks one to return. The table
 * calls ServerReload for each page it needs. The search and filter handlers store their value and
 * then ask the table to reload. A clicked customer is highlighted through SelectedRowClassFunc,
 * and Confirm closes the dialog with it as the result.
 */
using CloneExtensions;
using Microsoft.AspNetCore.Components;
using MudBlazor;
using Shared.Common;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Interfaces;
using Shared.Services;

namespace Server.Client.Dialogs
{
    public partial class CustomerSearchDialog
    {
        [CascadingParameter] IMudDialogInstance MudDialog { get; set; }

        [Parameter]
        public CustomerFilter CustomerFilter { get; set; }

        [Parameter]
        public string[] Includes { get; set; }

        [Parameter]
        public bool ShowHasPendingOrdersFilter { get; set; }

        [Inject] private ICustomerService CustomerService { get; set; }

        public List<Customer> customers { get; set; } = new List<Customer>();
        public Customer? selectedCustomer { get; set; }

        MudTable<Customer> _table;
        string _searchTerm;
        bool _hasPendingOrders;

        protected override void OnInitialized()
        {
            base.OnInitialized();
            // The switch starts in the same state as the flag that shows it, so a dialog opened
            // with the filter visible begins with it turned on.
            _hasPendingOrders = ShowHasPendingOrdersFilter;
        }

        private async Task OnFilterChanged(bool value)
        {
            _hasPendingOrders = value;
            // _table is null until the table has rendered and its reference is bound, so the
            // reload is skipped before that.
            if (_table != null)
                await _table.ReloadServerData();
        }

        private async Task<TableData<Customer>> ServerReload(TableState state, CancellationToken token)
        {
            // The caller's filter is cloned so that setting HasPendingOrders below never changes
            // the object passed in; with no filter a new empty one is used.
            CustomerFilter c = CustomerFilter?.GetClone() ?? new CustomerFilter();
            // An off switch maps to null, leaving pending orders unrestricted, rather than to
            // false.
            c.HasPendingOrders = _hasPendingOrders ? true : null;
            PaginatedResult<Customer> data = await CustomerService.GetPaginatedAsync(
               pageNumber: state.Page + 1,  // Convert from 0-based to 1-based index
               pageSize: state.PageSize,  // Rows per page
               search: _searchTerm,
               filter: c,
               includes: Includes
           );
            return new TableData<Customer>() { TotalItems = data.TotalItems, Items = data.Items };
        }

        private string SelectedRowClassFunc(Customer element, int rowNumber)
        {
            // Only the row equal to selectedCustomer gets the "selected" CSS class; every other
            // row gets none.
            if (selectedCustomer != null && selectedCustomer == element)
            {
                return "selected";
            }
            else
            {
                return string.Empty;
            }
        }

        async Task OnSearchChanged(string value)
        {
            _searchTerm = value;
            if (_table != null)
                await _table.ReloadServerData();
        }
        private void Cancel()
        {
            MudDialog.Close();
        }

        private void Confirm()
        {
            // Return success with the selected customer
            if (selectedCustomer == null) return;
            MudDialog.Close(DialogResult.Ok(selectedCustomer));
        }
    }
}
