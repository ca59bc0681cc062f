/*
 * Renders the app shell: MudBlazor providers, a global stylesheet, a top progress bar and, once a
 * terminal is chosen, the page body wrapped in cascading values for the current terminal, a loader
 * toggle and a settings-click callback. On initialization it prepares the GS1 encoder, registers
 * itself with a JavaScript key listener, reads a saved terminal id from local storage and connects
 * the API client to the host and port the page was loaded from. The client's Connected event
 * drives the rest. A newer server version forces a full reload; otherwise the terminal is looked
 * up, and unless its type code is "handheld" the user must pick one, which is saved and triggers a
 * reconnect. Disconnect and app-activation callbacks flip isConnected, which decides whether the
 * reconnecting overlay is drawn.
 */
using Blazored.LocalStorage;
using CloneExtensions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using MudBlazor;
using NuGet.Versioning;
using Server.Client.Dialogs;
using Server.Client.Lib;
using Server.Client.Services;
using Shared.Client.Interfaces;
using Shared.Client.Services;
using Shared.Data.Entities;
using Shared.Interfaces;

namespace Server.Client.Layout
{
    public class MainLayout : LayoutComponentBase
    {
        /// <summary>
        /// Added to both wrapper divs, and the same token is written into every markup string
        /// below, so a change here must be repeated in all of them.
        /// </summary>
        private const string ScopeAttribute = "b-d681av5rzf";

        /// <summary>
        /// Emitted once at the top of the layout. Its selectors carry no scope attribute, so they
        /// restyle MudBlazor inputs, buttons, dialogs, tabs and tables with the scrollTable class
        /// on every page rendered inside this layout. A max-width 416px media rule lets the table
        /// pagination toolbar wrap on narrow screens.
        /// </summary>
        private const string GlobalStyles = "<style b-d681av5rzf>\r\n    html {\r\n        height: 100%;\r\n        font-size: 13px;\r\n        background: black\r\n    }\r\n\r\n    .mud-dialog-container {\r\n        max-width: 620px;\r\n        left: 50%;\r\n        transform: translateX(-50%);\r\n    }\r\n\r\n    body {\r\n        \r\n    }\r\n\r\n    #blazor-error-ui {\r\n        z-index: 999999;\r\n    }\r\n\r\n    .mud-shrink ~ label.mud-input-label.mud-input-label-inputcontrol {\r\n        color: white;\r\n    }\r\n\r\n\r\n    .mud-input-control > .mud-input-control-input-container > .mud-input-label-inputcontrol.mud-disabled{\r\n        color: white;\r\n        opacity: 0.5;\r\n    }\r\n\r\n    .mud-shrink ~ label.mud-input-label.mud-input-label-inputcontrol:disabled {\r\n        color: white;\r\n    }\r\n\r\n\r\n    label.mud-input-label.mud-input-label-inputcontrol {\r\n        color: white;\r\n    }\r\n\r\n    .mud-input:focus-within ~ label.mud-input-label.mud-input-label-inputcontrol {\r\n        color: white;\r\n    }\r\n\r\n    .mud-list-item-text .mud-typography {\r\n        color: #1F2937;\r\n    }\r\n\r\n    .mud-button-root {\r\n        color: #E5E7EB;\r\n    }\r\n\r\n    .mud-button.mud-button {\r\n        background-color: #374151;\r\n        color: #E5E7EB !important;\r\n    }\r\n\r\n    .mud-button-root:disabled.mud-button-root:disabled {\r\n        opacity: 0.5;\r\n        background-color: #374151 !important;\r\n        color: #E5E7EB !important;\r\n        cursor: default;\r\n        pointer-events: none;\r\n    }\r\n\r\n    .mud-button-filled:disabled {\r\n\r\n    }\r\n\r\n    .mud-dialog {\r\n        color: #E5E7EB;\r\n        background: #1F2937;\r\n    }\r\n\r\n    .mud-dialog .mud-dialog-content {\r\n        display: flex;\r\n        flex-direction: column;\r\n        margin-bottom: 20px;\r\n        border-radius: 0;\r\n    }\r\n\r\n    .mud-input > input.mud-input-root, div.mud-input-slot.mud-input-root {\r\n        color: #E5E7EB;\r\n    }\r\n\r\n    .mud-input > input.mud-input-root:disabled {\r\n        opacity: 0.5;\r\n    }\r\n\r\n    .mud-tabs {\r\n        flex-grow: 1;\r\n    }\r\n\r\n    .mud-input {\r\n        background: #374151;\r\n        padding: 5px 10px;\r\n    }\r\n\r\n    .mud-icon-default {\r\n        color: #E5E7EB;\r\n    }\r\n\r\n    .mud-dialog-actions .mud-focus-trap-child-container {\r\n        margin: 0 -10px;\r\n    }\r\n\r\n    .mud-dialog-actions .mud-button + .mud-button {\r\n        margin-left: 10px;\r\n    }\r\n\r\n    .mud-tabs {\r\n        margin-bottom: 2px;\r\n    }\r\n    .mud-tabs-tabbar {\r\n        background: #374151;\r\n    }\r\n\r\n    .mud-tab.mud-tab {\r\n        color: #E5E7EB;\r\n        background: #374151;\r\n    }\r\n\r\n    .mud-tab.mud-tab-active {\r\n        /*background: #1F2937;*/\r\n        font-weight: bold;\r\n    }\r\n\r\n    .mud-tab-slider {\r\n        background: #E5E7EB;\r\n    }\r\n\r\n\r\n\r\n\r\n    .mud-table.scrollTable .selected {\r\n        background-color: #1E88E5 !important;\r\n    }\r\n\r\n    .mud-table.scrollTable .selected > td {\r\n        color: white !important;\r\n    }\r\n\r\n    .mud-table.scrollTable .selected > td .mud-input {\r\n        color: white !important;\r\n    }\r\n\r\n    .mud-table.scrollTable {\r\n        display: flex;\r\n        flex-direction: column;\r\n        flex-grow: 1;\r\n        overflow: hidden;\r\n        border-radius: 0;\r\n    }\r\n\r\n    .mud-table.scrollTable .mud-table-pagination {\r\n        overflow: initial;\r\n    }\r\n\r\n    .mud-table.scrollTable .mud-toolbar {\r\n        height: auto;\r\n        padding-inline-end: unset;\r\n        padding-left: 8px !important;\r\n        padding-right: 8px;\r\n        padding-top: 4px;\r\n        padding-bottom: 4px;\r\n        padding-inline-start: unset;\r\n    }\r\n\r\n    .mud-table.scrollTable .mud-table-container {\r\n        flex-grow: 1;\r\n    }\r\n\r\n\r\n    .mud-list-item.select-group {\r\n        padding: 0 5px;\r\n    }\r\n\r\n    .mud-list-item.select-group p {\r\n        color: gray;\r\n    }\r\n\r\n    .mud-table.scrollTable .mud-table-pagination {\r\n        background-color: #374151;\r\n    }\r\n    @media(max-width: 416px) {\r\n        .mud-table .mud-table-pagination .mud-table-pagination-toolbar {\r\n            flex-wrap: wrap;\r\n            padding-top: unset;\r\n            padding-right: unset;\r\n            padding-inline-end: unset;\r\n            padding-inline-start: unset; \r\n            min-height: unset;\r\n            padding-bottom: unset;\r\n        }\r\n\r\n        .mud-table .mud-table-pagination .mud-table-pagination-toolbar .mud-table-pagination-actions {\r\n            margin-left: auto;\r\n            margin-right: unset;\r\n            margin-inline-start: auto;\r\n            margin-inline-end: unset;\r\n        }\r\n\r\n    }\r\n\r\n\r\n</style>\r\n\r\n\r\n";

        /// <summary>
        /// Drawn only after initialization has finished and while the API client is disconnected;
        /// its text tells the user the link is lost and being re-established.
        /// </summary>
        private const string DisconnectedOverlay = "<div class=\"disconnected-overlay\" b-d681av5rzf>\r\n                Sem ligação. A reconectar...\r\n            </div>";

        /// <summary>
        /// Covers the whole positioned parent with a 90% opaque dark background at z-index 9999.
        /// That keeps it above page content but below the error bar, which GlobalStyles lifts to
        /// z-index 999999.
        /// </summary>
        private const string OverlayStyles = "<style b-d681av5rzf>\r\n    .disconnected-overlay {\r\n    position: absolute;\r\n    top: 0;\r\n    left: 0;\r\n    width: 100%;\r\n    height: 100%;\r\n    background-color: rgba(31, 41, 55, 0.9);\r\n    color: #E5E7EB;\r\n    display: flex;\r\n    justify-content: center;\r\n    align-items: center;\r\n    font-size: 16px;\r\n    z-index: 9999;\r\n    }\r\n</style>\r\n\r\n";

        /// <summary>
        /// The blazor-error-ui id and the reload and dismiss classes follow the standard Blazor
        /// error UI convention, so the framework shows this bar on an unhandled error.
        /// </summary>
        private const string ErrorUi = "<div id=\"blazor-error-ui\" b-d681av5rzf>\r\n    Ocorreu um erro desconhecido\r\n    <a href class=\"reload\" b-d681av5rzf>Recarregar</a>\r\n    <a class=\"dismiss\" b-d681av5rzf>🗙</a></div>";

        [Inject] private ISnackbar snackbar { get; set; }
        [Inject] private ITerminalService terminalService { get; set; }
        [Inject] private ApiReleaseService releaseService { get; set; }
        [Inject] private IAppHelperService appHelperService { get; set; }
        [Inject] private ILocalStorageService localStorage { get; set; }

        [Inject] NavigationManager NavigationManager { get; set; }
        [Inject] LayoutService layoutService { get; set; }
        [Inject] private GS1Encoder gs1Encoder { get; set; }
        [Inject] private IJSRuntime JSRuntime { get; set; }
        [Inject] private IDialogService DialogService { get; set; }

        [Inject] private IApiClient ApiClient { get; set; }

        private string buffer { get; set; } = string.Empty;

        /// <summary>
        /// Starts true, so the progress bar shows from the first render until a child calls
        /// ChangeLoaderVisibility(false).
        /// </summary>
        private bool LoaderVisible { get; set; } = true;

        private DotNetObjectReference<MainLayout>? _objRef;

        /// <summary>
        /// Set by OnConnected, OnDisconnected and OnAppActivated; together with isInitializing it
        /// decides whether the disconnected overlay is shown.
        /// </summary>
        private bool isConnected;
        /// <summary>
        /// Gates rendering of Body. It is set only after CurrentTerminal has been assigned, so
        /// pages never see a null cascaded terminal.
        /// </summary>
        private bool isTerminalSelected = false;
        /// <summary>
        /// Stays true until a handheld terminal is accepted in OnConnected, which keeps the overlay
        /// hidden during startup and during the reconnect triggered by terminal selection.
        /// </summary>
        private bool isInitializing = true;
        /// <summary>
        /// Cascaded to child components under the name CurrentTerminal; replaced when the settings
        /// dialog returns a Terminal.
        /// </summary>
        public Terminal CurrentTerminal;
        private string menuBarClass
        {
            // Yields "mt-1" while the loader bar is visible and an empty string otherwise.
            get
            {
                if (!LoaderVisible)
                    return "";

                return "mt-1";
            }
        }

        /// <summary>
        /// Sequence numbers are fixed per call site and must stay unique and stable, because
        /// Blazor's diffing matches frames by them across renders; reusing a number in another
        /// branch would corrupt updates.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudThemeProvider>(0);
            builder.CloseComponent();
            builder.AddMarkupContent(1, "\r\n\r\n");
            builder.OpenComponent<MudPopoverProvider>(2);
            builder.CloseComponent();
            builder.AddMarkupContent(3, "\r\n");
            builder.OpenComponent<MudDialogProvider>(4);
            builder.CloseComponent();
            builder.AddMarkupContent(5, "\r\n");
            builder.OpenComponent<MudSnackbarProvider>(6);
            builder.CloseComponent();
            builder.AddMarkupContent(7, "\r\n\r\n\r\n");
            builder.AddMarkupContent(8, GlobalStyles);

            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "style", "height: 100%; background:black; font-size: 12px");
            builder.AddAttribute(11, ScopeAttribute);

            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "d-flex flex-column");
            builder.AddAttribute(14, "style", "height: 100%; width: 100%; ");
            builder.AddAttribute(15, ScopeAttribute);

            if (LoaderVisible)
            {
                // Indeterminate bar positioned absolutely across the top edge, so it overlays
                // content instead of pushing it down.
                builder.OpenComponent<MudProgressLinear>(16);
                builder.AddComponentParameter(17, "Color", Color.Primary);
                builder.AddComponentParameter(18, "Indeterminate", true);
                builder.AddComponentParameter(19, "Class", "absolute");
                builder.AddComponentParameter(20, "Style", "left:0; top:0; right: 0; width: 100%");
                builder.CloseComponent();
            }

            if (isTerminalSelected)
            {
                // Three nested named cascading values; children receive them with
                // [CascadingParameter(Name = ...)] using the names CurrentTerminal,
                // ChangeLoaderVisibility and OnTerminalSettingsClick.
                builder.OpenComponent<CascadingValue<Terminal>>(21);
                builder.AddComponentParameter(22, "Name", "CurrentTerminal");
                builder.AddComponentParameter(23, "Value", CurrentTerminal);
                builder.AddComponentParameter(24, "ChildContent", (RenderFragment)(loaderBuilder =>
                {
                    loaderBuilder.OpenComponent<CascadingValue<Action<bool>>>(25);
                    loaderBuilder.AddComponentParameter(26, "Name", "ChangeLoaderVisibility");
                    loaderBuilder.AddComponentParameter(27, "Value", new Action<bool>(ChangeLoaderVisibility));
                    loaderBuilder.AddComponentParameter(28, "ChildContent", (RenderFragment)(settingsBuilder =>
                    {
                        settingsBuilder.OpenComponent<CascadingValue<EventCallback<MouseEventArgs>>>(29);
                        settingsBuilder.AddComponentParameter(30, "Name", "OnTerminalSettingsClick");
                        // The EventCallback is bound to this component, so after
                        // OpenTerminalSettings completes, Blazor re-renders the layout and the new
                        // CurrentTerminal flows down to children.
                        settingsBuilder.AddComponentParameter(31, "Value", TerminalSettingsClickCallback);
                        settingsBuilder.AddComponentParameter(32, "ChildContent", (RenderFragment)(bodyBuilder =>
                        {
                            bodyBuilder.AddContent(33, Body);
                        }));
                        settingsBuilder.CloseComponent();
                    }));
                    loaderBuilder.CloseComponent();
                }));
                builder.CloseComponent();
            }

            // Example: startup before the first accepted terminal has isInitializing true, so no
            // overlay; a later disconnect sets isConnected false with isInitializing false, so the
            // overlay appears.
            if (!isInitializing && !isConnected)
            {
                builder.AddMarkupContent(34, DisconnectedOverlay);
            }

            // Closes the inner flex column, then the outer black wrapper, mirroring the two
            // OpenElement calls.
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(35, "\r\n\r\n\r\n");
            // Overlay styles and the error bar sit outside both wrapper divs, after the body
            // content.
            builder.AddMarkupContent(36, OverlayStyles);
            builder.AddMarkupContent(37, ErrorUi);
        }

        /// <summary>
        /// Children call this through the cascaded delegate; StateHasChanged is required because a
        /// child changing this field would not otherwise re-render the layout.
        /// </summary>
        public void ChangeLoaderVisibility(bool visible)
        {
            LoaderVisible = visible;
            StateHasChanged();
        }


        private EventCallback<MouseEventArgs> TerminalSettingsClickCallback => EventCallback.Factory.Create<MouseEventArgs>(this, OpenTerminalSettings);

        /// <summary>
        /// Hands the dialog a clone, so edits made in the dialog do not touch CurrentTerminal
        /// unless it returns a result. Only a result whose Data is a Terminal replaces the current
        /// one; cancelling or any other data leaves it unchanged.
        /// </summary>
        public async Task OpenTerminalSettings(MouseEventArgs args)
        {
            var options = new DialogOptions { FullScreen = true };

            var parameters = new DialogParameters<TerminalSettingsDialog>();
            parameters.Add(x => x.Terminal, CurrentTerminal.GetClone());

            var dialog = await DialogService.ShowAsync<TerminalSettingsDialog>(null, parameters, options);

            var result = await dialog.Result;

            if (result != null && result.Data != null)
            {
                var data = result.Data as Terminal;
                if (data != null)
                {
                    CurrentTerminal = data;
                }
            }
        }

        [JSInvokable]
        public void OnGlobalPaste(string text)
        {
            layoutService.BroadcastTextInput(text);
        }

        [JSInvokable]
        public void OnGlobalEnter(string text)
        {
            layoutService.BroadcastTextInput(text);
        }

        [JSInvokable]
        public void OnAppMinimized()
        {
        }

        [JSInvokable]
        public async void OnAppActivated()
        {
            if (!isConnected)
            {
                isConnected = await ApiClient.TryConnectAsync();

                StateHasChanged();
            }
        }

        protected override async Task OnInitializedAsync()
        {
            // The encoder is initialized before anything else, and the object reference is created
            // before the listener is registered so JavaScript can call the JSInvokable methods.
            await gs1Encoder.Init();

            _objRef = DotNetObjectReference.Create(this);
            await JSRuntime.InvokeVoidAsync("globalKeyListener.init", _objRef);

            Console.WriteLine("MainLayout.OnInitializedAsync");
            Uri uri = new Uri(NavigationManager.Uri);
            // Null when nothing has been saved yet, which lets the API client connect without a
            // terminal.
            Guid? savedTerminalId = await localStorage.GetItemAsync<Guid?>("terminalId");

            await Connect(uri.Host, uri.Port, terminalId: savedTerminalId);
        }

        /// <summary>
        /// Loops until the dialog returns a Terminal; cancelling or closing without data simply
        /// reopens it, and backdrop clicks are disabled, so the method returns only with a non-null
        /// terminal.
        /// </summary>
        protected async Task<Terminal> ShowSelectTerminalDialog()
        {
            var options = new DialogOptions()
            {
                Position = DialogPosition.Center,
                BackdropClick = false,
                NoHeader = false,
                FullWidth = true
            };

            var parameters = new DialogParameters();

            Terminal? terminal;
            while (true)
            {
                var dialog = await DialogService.ShowAsync<SelectTerminalDialog>(null, parameters, options);

                var result = await dialog.Result;

                if (result != null)
                {
                    if (result.Data != null)
                    {
                        terminal = result.Data as Terminal;
                        if (terminal != null)
                        {
                            break;
                        }
                    }
                }

            }
            Console.WriteLine("ShowSelectTerminalDialog.return: " + terminal.Name);
            return terminal;

        }


        /// <summary>
        /// Connect to  a API Service
        /// </summary>
        /// <param name="apiHost">Host/IP</param>
        /// <param name="apiPort">Port</param>
        /// <param name="terminalId">Terminal id to connect to</param>
        /// <returns></returns>
        protected async Task<bool> Connect(string apiHost, int apiPort, Guid? terminalId = null)
        {
            // When already connected to the requested terminal it returns true without touching
            // the handlers. Otherwise it disconnects and removes both handlers before adding them
            // again, so OnConnected and OnDisconnected each stay subscribed once across
            // reconnects.
            try
            {
                // if connected check for terminal and if it is same as required return true
                if (ApiClient.IsConnected)
                {
                    // Example: connected with TerminalId null and called with null returns true at
                    // once; called with a new id it falls through to reconnect.
                    if (ApiClient.TerminalId == terminalId)
                        return true;

                    // Disconnect and reconnect to desired terminal
                    await ApiClient.DisconnectAsync();
                    ApiClient.Connected -= OnConnected;
                    ApiClient.Disconnected -= OnDisconnected;
                }

                // Not connected so initiate connection
                ApiClient.Connected += OnConnected;
                ApiClient.Disconnected += OnDisconnected;

                // InitAsync sets host, port and terminal before TryConnectAsync, and the Connected
                // event then runs OnConnected.
                await ApiClient.InitAsync(apiHost, apiPort, terminalId);

                return await ApiClient.TryConnectAsync();
            }
            catch (Exception e)
            {
                // Unable to connect to
                await DialogService.ShowMessageBox("Erro", e.Message);

                // Failures are shown in a message box and reported as false; callers in this class
                // do not inspect the value.
                return false;
            }

        }

        private async Task OnConnected()
        {
            // fetch release version from server
            SemanticVersion clientVersion = appHelperService.RuntimeVersion;
            // Fetched before anything else so an outdated client reloads before any terminal logic
            // runs.
            var serverVersion = await releaseService.GetServerVersionAsync();

            Console.WriteLine($"Client Version: {clientVersion}, Server Version: {serverVersion}");

            // Semantic version comparison; example: client 1.2.0 against server 1.3.0 forces a
            // full reload, while equal versions or a newer client continue.
            if (clientVersion < serverVersion)
            {
                // Reload page to trigger download of new version
                NavigationManager.NavigateTo(NavigationManager.Uri, forceLoad: true);
                return;
            }

            // Marks the link up and re-renders right away, before the terminal lookup finishes.
            isConnected = true;
            StateHasChanged();

            Terminal? terminal = null;

            if (ApiClient.TerminalId != null)
                terminal = await terminalService.FindByIdAsync((Guid)ApiClient.TerminalId, ["Series", "TerminalType"]);

            // Accepts only a terminal whose type code is "handheld"; a missing id, an unknown id
            // or a terminal of another type sends the user to the selection dialog.
            if (terminal == null || terminal.TerminalType == null || terminal.TerminalType.Code != "handheld")
            {
                terminal = await ShowSelectTerminalDialog();

                // The choice is saved before reconnecting, so a later page load reuses it. The
                // reconnect fires OnConnected again, which then accepts the handheld terminal;
                // returning here leaves isInitializing true until that happens.
                await localStorage.SetItemAsync("terminalId", terminal.Id);
                await Connect(ApiClient.Domain, ApiClient.Port, terminal.Id);
                return;
            }

            // CurrentTerminal is assigned before isTerminalSelected so the first render of Body
            // already has the terminal to cascade.
            CurrentTerminal = terminal;
            isTerminalSelected = true;
            isInitializing = false;
            StateHasChanged();


            await Task.CompletedTask;
        }

        private async Task OnDisconnected()
        {
            // Only flags the state and re-renders; the overlay appears, and reconnection is
            // attempted when the app is next activated.
            isConnected = false;
            StateHasChanged();
            await Task.CompletedTask;
        }
    }
}
