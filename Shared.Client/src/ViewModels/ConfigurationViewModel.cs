/*
 * Lets the user enter an API host and port, test the connection, pick a terminal and confirm the
 * result. A successful test connects, loads the terminals matching the current application type,
 * marks the connection valid and then disconnects. Editing the host or port clears that validity,
 * which enables testing again and disables confirming. Confirm packs the host, port and selected
 * terminal id into a settings object and passes it to RequestClose with true. Its services come
 * from the service locator at construction.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Shared.Client.Interfaces;
using Shared.Common.Enums;
using Shared.Data.Entities;
using Shared.Interfaces;
using Shared.DI.Infrastructure;
using Shared.Client.Services;


namespace Shared.Client.ViewModels;
public partial class ConfigurationViewModel : ObservableObject
{
    private readonly IApiClient _apiClient;
    private readonly IAppHelperService _appHelperService;
    /// <summary>
    /// Invoked only by Confirm, with true and the new settings; if nothing is assigned, confirming
    /// has no visible effect.
    /// </summary>
    public Action<bool, IClientSettings?>? RequestClose;

    /// <summary>
    /// Set true only by a successful test and reset by any host or port edit. Each change re-checks
    /// both commands, so one valid test blocks another test and allows confirming.
    /// </summary>
    [ObservableProperty]
    [NotifyCanExecuteChangedFor(nameof(TestConnectionCommand))]
    [NotifyCanExecuteChangedFor(nameof(ConfirmCommand))]
    private bool isConnectionValid;

    [ObservableProperty]
    [NotifyCanExecuteChangedFor(nameof(TestConnectionCommand))]
    private string host = "";

    [ObservableProperty]
    [NotifyCanExecuteChangedFor(nameof(TestConnectionCommand))]
    private int port;


    [ObservableProperty]
    private string connectionStatusText = "";

    [ObservableProperty]
    private string connectionStatusColor = "#000000";

    [ObservableProperty]
    private List<Terminal> terminals=new List<Terminal>(); // repositório de terminais
    [ObservableProperty]
    [NotifyCanExecuteChangedFor(nameof(ConfirmCommand))]
    private Guid? selectedTerminalId; // novo terminal selecionado




    public ConfigurationViewModel(IClientSettings settings)
    {
        _apiClient = ServiceLocator.GetRequiredService<IApiClient>();
        _appHelperService = ServiceLocator.GetRequiredService<IAppHelperService>();

        Host = settings.ApiHost;
        Port = settings.ApiPort;
        // A stored terminal id that does not parse as a Guid leaves no terminal selected, so
        // Confirm stays disabled until one is chosen.
        SelectedTerminalId = Guid.TryParse(settings.TerminalId, out var tId) ? tId : (Guid?)null;
     }

    [RelayCommand(CanExecute = nameof(CanTestConnection))]
    private async Task TestConnection()
    {
      
        await _apiClient.InitAsync(Host, Port, null);
        if (await _apiClient.TryConnectAsync())
        {

            
            // Maps the running application type to the terminal type code sent to the hub; any
            // other type throws, so the test ends without marking the connection valid.
            var terminalTypeCode= _appHelperService.ApplicationType switch
            {
                ApplicationType.ClientEggHouse => "eggHouse",
                ApplicationType.ClientFixed => "fixed",
                ApplicationType.PrintServer => "printServer",
                _ => throw new ArgumentOutOfRangeException()
            };


            // The terminals are fetched while still connected, before the disconnect below.
            Terminals = await _apiClient.Hub.Terminal_GetByTerminalTypeCodeAsync(terminalTypeCode);
            IsConnectionValid = true;
            ConnectionStatusText = "Ligação válida";
            ConnectionStatusColor = "#0000FF"; // azul
            await _apiClient.DisconnectAsync();

        }
        else
        {
            // On failure, validity and the terminal list keep their previous values, and validity
            // is already false because testing requires it.
            ConnectionStatusText = "Ligação inválida";
            ConnectionStatusColor = "#FF0000"; // vermelho
        }

    }
    private bool CanTestConnection()
    {
        // For example, host "api" with port 0 returns false, as does any state with a connection
        // already marked valid.
        return !string.IsNullOrWhiteSpace(Host) && Port > 0 && !IsConnectionValid;
    }

    private bool CanConfirm() => IsConnectionValid && SelectedTerminalId.HasValue;
    private bool Validate() => CanConfirm();

    [RelayCommand(CanExecute = nameof(CanConfirm))]
    private async Task Confirm()
    {
        // Confirm closes only when Validate passes.
        if (!Validate())
            return;

     
        // Validate above ensures SelectedTerminalId has a value, so reading Value here cannot
        // throw.
        var result = new ConfigurationResult
        {
            ApiHost = Host,
            ApiPort = Port,
            TerminalId = SelectedTerminalId.Value.ToString()
        };

        RequestClose?.Invoke(true, result);
       
        await Task.CompletedTask;
    }

    /// <summary>
    /// A changed host makes the earlier test meaningless, so validity is dropped and the user must
    /// test again before confirming; the status colour is left as it was.
    /// </summary>
    partial void OnHostChanged(string oldValue, string newValue)
    {
        IsConnectionValid = false;
        ConnectionStatusText = "";
    }
    partial void OnPortChanged(int oldValue, int newValue)
    {
        IsConnectionValid = false;
        ConnectionStatusText = "";
    }

}

// resultado interno
class ConfigurationResult : IClientSettings
{
    public string ApiHost { get; set; } = string.Empty;
    public int ApiPort { get; set; }
    public string TerminalId { get; set; } = string.Empty;
}
