/*
 * Gives view models a one-time asynchronous initialization: EnsureInitializedAsync runs the
 * subclass's InitializeAsync, then sets IsInitialized and clears IsBusy, which starts true.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Shared.Client.ViewModels
{
    public abstract partial class ViewModelBase : ObservableObject, IAsyncInitializable
    {
        private bool _isInitializing;
        private bool _isInitialized;
        public bool IsInitialized
        {
            get => _isInitialized;
            private set => SetProperty(ref _isInitialized, value);
        }

        [ObservableProperty]
        public partial bool IsBusy { get; set; } = true;

        #region Initialization
        public async Task EnsureInitializedAsync()
        {
            // The flag is set before awaiting, so a second call, even during initialization or
            // after a failure, returns at once without waiting.
            if (_isInitializing)
                return;

            _isInitializing = true;
            await InitializeAsync();
            IsInitialized = true;
            IsBusy = false;
        }

        protected abstract Task InitializeAsync();
        #endregion
    }
}
