/*
 * Lets the user pick one egg grader product from a list that the service fills in full.
 * Construction resolves the services from the service locator and subscribes to change events for
 * this entity, so the list reloads whenever a product changes. It then starts the first load
 * without awaiting it. Every load goes through RefreshItemsAsync, which replaces the contents of
 * Items on the UI thread. Confirm and Cancel report back through RequestClose, which the owning
 * view assigns.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Shared.Data.Entities;
using Shared.DI.Infrastructure;
using Shared.Events;
using Shared.Events.Interfaces;
using Shared.Interfaces;
namespace Shared.Client.ViewModels
{
    public partial class EggGraderProductSearchViewModel : ObservableObject
    {
        private readonly IEggGraderProductService _eggGraderProductService;
        private readonly IEntityEventStore _entityEventStore;
        private readonly IUIThreadHelper _uiThreadHelper;
        /// <summary>
        /// Relation names passed to every GetAllAsync call; the constructor turns a null argument
        /// into an empty array.
        /// </summary>
        private readonly string[] _includes = Array.Empty<string>();
        /// <summary>
        /// The owner assigns this delegate to close the dialog: it receives true with the chosen
        /// product on confirm, and false with a null product on cancel.
        /// </summary>
        public Action<bool, EggGraderProduct>? RequestClose;
        public ObservableCollection<EggGraderProduct> Items { get; } = new ObservableCollection<EggGraderProduct>();
        [ObservableProperty]
        private int currentPage = 1;
        [ObservableProperty]
        private int totalPages = 1;
        [ObservableProperty]
        private int pageSize = 1000;
        [ObservableProperty]
        private string searchQuery = string.Empty;
        [ObservableProperty]
        private EggGraderProduct? selectedItem;
        public EggGraderProductSearchViewModel(string[]? includes = null)
        {
            _eggGraderProductService = ServiceLocator.GetRequiredService<IEggGraderProductService>();
            _entityEventStore = ServiceLocator.GetRequiredService<IEntityEventStore>();
            _uiThreadHelper = ServiceLocator.GetRequiredService<IUIThreadHelper>();
            _includes = includes ?? Array.Empty<string>();
            // The handler discards the refresh task, so exceptions thrown by a reload triggered
            // here are not observed.
            _entityEventStore.RegisterHandler<EntityChangedEvent<EggGraderProduct>>(evt =>
            {
                _ = RefreshItemsAsync();
            });
            // A constructor cannot await, so Items starts empty and fills once this load
            // completes.
            _ = LoadDataAsync();
        }
        private async Task LoadDataAsync()
        {
            await RefreshItemsAsync();
        }
        public async Task RefreshItemsAsync()
        {
            await _uiThreadHelper.RunOnUIThreadAsync(async () =>
            {
                // The fetch and the update both run inside the UI-thread callback, so the bound
                // collection is only changed on the UI thread. Clearing first means a reload never
                // duplicates rows.
                var items = await _eggGraderProductService.GetAllAsync(_includes, false);
                Items.Clear();
                foreach (var item in items)
                    Items.Add(item);
            });
        }
        [RelayCommand]
        public async Task Cancel()
        {
            RequestClose?.Invoke(false, null!);
            await Task.CompletedTask;
        }
        [RelayCommand]
        public async Task Confirm()
        {
            // With no selection the dialog stays open and RequestClose is not raised.
            if (SelectedItem == null)
                return;
            RequestClose?.Invoke(true, SelectedItem);
            await Task.CompletedTask;
        }
        [RelayCommand]
        public async Task GoFirst()
        {
            CurrentPage = 1;
            await LoadDataAsync();
        }
        [RelayCommand]
        public async Task GoLast()
        {
            CurrentPage = -1;
            await LoadDataAsync();
        }
        [RelayCommand]
        public async Task GoPrevious()
        {
            CurrentPage--;
            await LoadDataAsync();
        }
        [RelayCommand]
        public async Task GoNext()
        {
            CurrentPage++;
            await LoadDataAsync();
        }
        [RelayCommand]
        public async Task GoPage(object page)
        {
            CurrentPage = (int)page;
            await LoadDataAsync();
        }
        [RelayCommand]
        public async Task Refresh()
        {
            await LoadDataAsync();
        }
        [RelayCommand]
        public async Task GridDoubleClick(EggGraderProduct selectedProduct)
        {
            // The clicked row argument is not consulted; Confirm uses SelectedItem, so the grid
            // selection must already be on that row.
            await Confirm();
        }
        [RelayCommand]
        public async Task Search()
        {
            await LoadDataAsync();
        }
    }
}
