/*
 * Maintains one SignalR connection to the server's apiHub endpoint and reports its state through
 * Connected and Disconnected events. InitAsync must run first: it builds the connection, maps its
 * close and reconnect callbacks onto those events, creates the typed proxy in Hub and binds the
 * client handlers; the connect methods throw InvalidOperationException before that.
 * StartReconnectionTask runs a background loop that calls TryConnectAsync every ten seconds until
 * connected.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Net.Http;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Microsoft.AspNetCore.Http.Connections.Client;
using Microsoft.AspNetCore.SignalR;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.DependencyInjection;
using Shared.Client.Interfaces;
using Shared.Client.Network;
using Shared.Client.Proxies;
using Shared.Common;
using Shared.Common.JsonConverters;
using Shared.Common.JsonResolvers;
using Shared.DI.Infrastructure;
using Shared.Interfaces;


namespace Shared.Client.Network;

public class ApiClient : IApiClient
{
    private HubConnection _connection;

    public string Token { get; set; }
    public string Domain { get; private set; } = string.Empty;
    public int Port { get; private set; } = 0;
    public Guid? TerminalId { get; private set; } = null;

   public IApiHub Hub { get; private set; } 

    public event Func<Task> Connected;
    public event Func<Task> Disconnected;

    public bool IsConnected => _connection is not null && _connection.State == HubConnectionState.Connected;

    public async Task InitAsync(string domain, int port, Guid? terminalId)
    {
        Domain = domain;
        Port = port;
        TerminalId = terminalId;

        UriBuilder uriBuilder = new("http", domain, port, "apiHub");

        NameValueCollection query = HttpUtility.ParseQueryString(uriBuilder.Query);
        query["TerminalId"] = terminalId?.ToString() ?? "";
        uriBuilder.Query = query.ToString();

        string url = uriBuilder.ToString();

        _connection = new HubConnectionBuilder()
            .WithUrl(url, options =>
            {
                // Skipping negotiation only works with the WebSockets transport, which is why the
                // next line restricts the transport to it.
                options.SkipNegotiation = true;
                options.Transports = Microsoft.AspNetCore.Http.Connections.HttpTransportType.WebSockets;
                options.TransportMaxBufferSize = 0;
                options.ApplicationMaxBufferSize = 0;
                // The token is read each time a connection starts, so assigning Token later
                // affects the next connect or reconnect.
                options.AccessTokenProvider = () => Task.FromResult(Token);
            })

            .AddJsonProtocol(options =>
            {
                // Preserve keeps shared and cyclic object references intact, and the resolver
                // inserted at index zero is consulted before any other.
                options.PayloadSerializerOptions.ReferenceHandler = ReferenceHandler.Preserve;
                options.PayloadSerializerOptions.IncludeFields = true;
                options.PayloadSerializerOptions.Converters.Add(new     SemanticVersionJsonConverter());
                options.PayloadSerializerOptions.TypeInfoResolverChain.Insert(0, new BaseEntityResolver());
            }

            )

            .WithAutomaticReconnect(new RetryPolicy())
            .Build();

        // Closed, Reconnecting and Reconnected are translated into this class's own Disconnected
        // and Connected events.
        _connection.Closed += async (error) =>
        {
            await RaiseDisconnectedAsync();
            await Task.CompletedTask;
        };

        // Hub listeners
        _connection.Reconnecting += async error =>
        {
            await RaiseDisconnectedAsync();
        };

        _connection.Reconnected += async connectionId =>
        {
            await RaiseConnectedAsync();
        };

        Hub = _connection.ServerProxy<IApiHub>();

        IApiHubClient client = ServiceLocator.GetRequiredService<IApiHubClient>();
        // Registers the client's handlers first; the two print callbacks are then removed and
        // bound again with five typed parameters, so each name keeps exactly one handler. The
        // casts throw if the located client does not implement IApiHubClientAutoGen.
        _connection.ClientRegistration<IApiHubClientAutoGen>(client);


        _connection.Remove("Terminal_PrintPalletLabelsAsync");
        _connection.On<Guid, string, string, int, bool>("Terminal_PrintPalletLabelsAsync", ((IApiHubClientAutoGen)client).Terminal_PrintPalletLabelsAsync);
        _connection.Remove("Terminal_PrintDocumentAsync");
        _connection.On<Guid, string, string, int, bool>("Terminal_PrintDocumentAsync", ((IApiHubClientAutoGen)client).Terminal_PrintDocumentAsync);

        await Task.CompletedTask;
    }

    protected virtual async Task RaiseConnectedAsync()
    {
        // The delegate is copied before the null check, and each subscriber is invoked separately
        // and awaited together, since invoking a multicast Func<Task> directly would return only
        // the last subscriber's task.
        Func<Task> handler = Connected;
        if (handler is null) return;
        await Task.WhenAll(handler.GetInvocationList().Select(d => ((Func<Task>)d).Invoke()).ToArray());
    }

    protected virtual async Task RaiseDisconnectedAsync()
    {
        Func<Task> handler = Disconnected;
        if (handler is null) return;
        await Task.WhenAll(handler.GetInvocationList().Select(d => ((Func<Task>)d).Invoke()).ToArray());
    }

    private CancellationTokenSource _cts = new CancellationTokenSource();
    private readonly object _lock = new object();
    private bool _isReconnecting = false;

    public async Task ConnectAsync()
    {
        if (_connection is null) throw new InvalidOperationException("Not initialized");

        // StartAsync throws if the server cannot be reached, and Connected is then not raised.
        await _connection.StartAsync();
        await RaiseConnectedAsync();
    }

    public async Task DisconnectAsync()
    {
        if (_connection is null) throw new InvalidOperationException("Not initialized");


        await _connection.StopAsync();
        await RaiseDisconnectedAsync();
    }

    public async Task ReconnectAsync()
    {
        await DisconnectAsync();
        await ConnectAsync();
    }

    public async Task<bool> TryConnectAsync()
    {
        if (_connection is null) throw new InvalidOperationException("Not initialized");

        try
        {
            await ConnectAsync();
        }
        catch (Exception)
        {
            // Any failure is reported only as false, which lets the background loop keep retrying.
            return false;
        }

        return true;
    }


    public void StartReconnectionTask()
    {

        if (_isReconnecting) return;

        lock (_lock)
        {
            _cts.Dispose();
            _cts = new CancellationTokenSource();
            _isReconnecting = true;
            // The loop's task is discarded, so it runs on its own until connected or cancelled.
            _ = ReconnectInBackground(_cts.Token);
        }
    }

    private async Task ReconnectInBackground(CancellationToken cancellationToken)
    {
        try
        {
            while (!cancellationToken.IsCancellationRequested && !IsConnected)
            {

                if (await TryConnectAsync()) break;
                // Waits ten seconds between attempts; cancelling the token ends the wait by
                // throwing out of the loop.
                await Task.Delay(10000, cancellationToken);
            }
        }
        finally
        {
            // Cleared in finally so a later StartReconnectionTask call can start a new loop
            // however this one ends.
            _isReconnecting = false;
        }
    }
}



internal class RetryPolicy : IRetryPolicy
{
    public TimeSpan? NextRetryDelay(RetryContext retryContext)
    {
        // Always ten seconds and never null, so SignalR's automatic reconnect keeps retrying
        // indefinitely.
        return TimeSpan.FromSeconds(10);
    }
}
