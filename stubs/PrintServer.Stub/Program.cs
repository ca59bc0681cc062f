// STAND-IN (stubs/PrintServer.Stub): not the real print server. A small program that connects with
// the real ApiClient as a printServer terminal and answers Terminal_PrintPalletLabelsAsync and
// Terminal_PrintDocumentAsync through the real DocumentPrintingService; the Reporting.Stub renderer
// writes each print to a JSON file instead of a printer.
//
// Arguments:
//   --url http://HOST:PORT      (default 127.0.0.1:5000)
//   --terminal-id GUID          (required: a terminal of type printServer)
//   --output DIR                (default: <temp>/PrintServer.Stub)
// Stop with Ctrl+C.
using Microsoft.Extensions.DependencyInjection;
using PrintServer.Stub;
using Reporting.Interfaces;
using Reporting.Stub;
using Shared.Client.Interfaces;
using Shared.Client.Network;
using Shared.Client.Services;
using Shared.DI.Infrastructure;
using Shared.Events.Interfaces;
using Shared.Events.Services;
using Shared.Interfaces;

string? Setting(string arg)
{
    var i = Array.IndexOf(args, arg);
    return i >= 0 && i + 1 < args.Length ? args[i + 1] : null;
}

string host = "127.0.0.1";
int port = 5000;
if (Setting("--url") is { } url)
{
    var uri = new Uri(url);
    (host, port) = (uri.Host, uri.Port);
}

if (!Guid.TryParse(Setting("--terminal-id"), out var terminalId))
{
    Console.Error.WriteLine("A terminal id is needed: --terminal-id GUID (a terminal of type printServer).");
    return 2;
}
var outputDirectory = Setting("--output") ?? Path.Combine(Path.GetTempPath(), "PrintServer.Stub");

// What the real classes take: ApiClient resolves IApiHubClient from the ServiceLocator in InitAsync;
// DocumentPrintingService takes ICompany/IDocument/IReportFileService and resolves IReportManager
// from the ServiceLocator when it prints.
var services = new ServiceCollection();
services.AddSingleton<IEntityEventStore, EntityEventStore>();
services.AddSingleton<IApiClient, ApiClient>();
services.AddSingleton<ICompanyService, ApiCompanyService>();
services.AddSingleton<IDocumentService, ApiDocumentService>();
services.AddSingleton<IReportFileService, ApiReportFileService>();
services.AddSingleton<DocumentPrintingService>();
services.AddSingleton<IReportManager>(new FileReportManager(outputDirectory));
services.AddSingleton<IApiHubClient, PrintServerHubClient>();
var provider = services.BuildServiceProvider();
ServiceLocator.ServiceProvider = provider;

var apiClient = provider.GetRequiredService<IApiClient>();
apiClient.Connected += () => { Console.WriteLine($"[{DateTime.Now:T}] connected"); return Task.CompletedTask; };
apiClient.Disconnected += () => { Console.WriteLine($"[{DateTime.Now:T}] disconnected"); return Task.CompletedTask; };

Console.WriteLine($"PrintServer.Stub (stand-in): server {host}:{port}, terminal {terminalId}, output {Path.GetFullPath(outputDirectory)}");
await apiClient.InitAsync(host, port, terminalId);
if (!await apiClient.TryConnectAsync())
{
    Console.WriteLine("Server not reachable; retrying every 10 s.");
    apiClient.StartReconnectionTask();
}

using var stop = new CancellationTokenSource();
Console.CancelKeyPress += (_, e) => { e.Cancel = true; stop.Cancel(); };
Console.WriteLine("Waiting for print requests (Ctrl+C to stop).");
try { await Task.Delay(Timeout.Infinite, stop.Token); } catch (OperationCanceledException) { }

if (apiClient.IsConnected) await apiClient.DisconnectAsync();
return 0;
