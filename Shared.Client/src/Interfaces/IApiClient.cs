/*
 * Contract for a client connection to an API hub at a domain and port. It offers connect,
 * disconnect and reconnect operations, plus connection events.
 */
using System;
using System.Threading.Tasks;
using Shared.Interfaces;

namespace Shared.Client.Interfaces;

public interface IApiClient
{
    event Func<Task> Connected;
    event Func<Task> Disconnected;
    string Domain { get; }
    int Port { get; }
    Guid? TerminalId { get; }
    IApiHub Hub { get; }
    bool IsConnected { get; }
    string Token { get; set; }

    Task InitAsync(string domain, int port, Guid? terminalId);
    Task ConnectAsync();
    Task DisconnectAsync();
    Task ReconnectAsync();
    Task<bool> TryConnectAsync();
    void StartReconnectionTask();
}
