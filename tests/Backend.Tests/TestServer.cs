using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using Microsoft.Extensions.DependencyInjection;
using Server.Configuration;
using Shared.Client.Hubs;
using Shared.Client.Network;
using Shared.DI.Infrastructure;
using Shared.Events.Services;
using Shared.Interfaces;

namespace Backend.Tests;

/// <summary>
/// The real server (Server.dll from its own build output) run as a child process on a free
/// 127.0.0.1 port. Its binaries are copied to a temp folder so its <c>data</c> folder (settings.json,
/// logs, the SQLite file, the local update feed) is private to this run; stopped and deleted on dispose.
/// </summary>
public sealed class TestServer : IAsyncLifetime
{
    private static readonly Lock LocatorLock = new();
    public string ServerDirectory { get; } = Path.Combine(Path.GetTempPath(), $"hubtests-{Guid.NewGuid():N}");
    private readonly List<ApiClient> _clients = [];
    private readonly Queue<string> _output = new();
    private Process? _process;

    public int Port { get; } = FreePort();

    public async Task InitializeAsync()
    {
        CopyDirectory(BuildOutput("Server"), ServerDirectory);

        var data = Path.Combine(ServerDirectory, "data");
        Directory.CreateDirectory(data);
        var settings = new
        {
            Database = new { DatabaseProvider = "Sqlite", Sqlite = new { FileName = Path.Combine(data, $"hub-{Guid.NewGuid():N}.db") } },
            UpdateFeed = Path.Combine(data, "UpdateFeed"), // a local folder, never the network
        };
        File.WriteAllText(Path.Combine(data, SettingsManager.FileName), JsonSerializer.Serialize(settings));

        var start = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet")
        {
            WorkingDirectory = ServerDirectory,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        };
        foreach (var arg in new[] { Path.Combine(ServerDirectory, "Server.dll"), "--urls", $"http://127.0.0.1:{Port}" })
            start.ArgumentList.Add(arg);
        _process = Process.Start(start)!;
        _process.OutputDataReceived += (_, e) => Keep(e.Data);
        _process.ErrorDataReceived += (_, e) => Keep(e.Data);
        _process.BeginOutputReadLine();
        _process.BeginErrorReadLine();

        // Program migrates the database before listening, so an open port means a ready server.
        var deadline = DateTime.UtcNow.AddSeconds(90);
        while (true)
        {
            if (_process.HasExited)
                throw new InvalidOperationException($"Server exited with {_process.ExitCode}:\n{Output()}");
            if (DateTime.UtcNow > deadline)
                throw new TimeoutException($"Server did not listen on {Port}:\n{Output()}");
            try
            {
                using var probe = new TcpClient();
                await probe.ConnectAsync(IPAddress.Loopback, Port);
                return;
            }
            catch (SocketException)
            {
                await Task.Delay(200);
            }
        }
    }

    /// <summary>
    /// An ApiClient connected as the terminal connects it (InitAsync + ConnectAsync). ApiClient takes
    /// its IApiHubClient from ServiceLocator, so each client gets its own BaseApiHubClient whose
    /// notices land in the returned event store.
    /// </summary>
    public async Task<(ApiClient Client, EntityEventStore Events)> ConnectAsync(Guid? terminalId = null)
    {
        var events = new EntityEventStore();
        var client = new ApiClient();
        lock (LocatorLock)
        {
            ServiceLocator.ServiceProvider = new ServiceCollection()
                .AddSingleton<IApiHubClient>(new BaseApiHubClient(events)).BuildServiceProvider();
            client.InitAsync("127.0.0.1", Port, terminalId).GetAwaiter().GetResult(); // completes synchronously
        }
        await client.ConnectAsync();
        lock (_clients) _clients.Add(client);
        return (client, events);
    }

    public async Task DisposeAsync()
    {
        foreach (var client in _clients.Where(c => c.IsConnected))
            await client.DisconnectAsync();
        if (_process is { HasExited: false })
        {
            _process.Kill(entireProcessTree: true);
            await _process.WaitForExitAsync();
        }
        _process?.Dispose();
        try { Directory.Delete(ServerDirectory, recursive: true); } catch (Exception e) when (e is IOException or UnauthorizedAccessException) { }
    }

    private void Keep(string? line)
    {
        if (line == null) return;
        lock (_output)
        {
            _output.Enqueue(line);
            if (_output.Count > 50) _output.Dequeue();
        }
    }

    private string Output()
    {
        lock (_output) return string.Join('\n', _output);
    }

    /// <summary>A project's build output beside the tests': tests/Backend.Tests/bin/&lt;Configuration&gt;/net10.0/ -> &lt;project&gt;/bin/&lt;Configuration&gt;/net10.0/.</summary>
    internal static string BuildOutput(params string[] project)
    {
        var testBin = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
        var root = testBin.Parent!.Parent!.Parent!.Parent!.Parent!.FullName;
        return Path.Combine([root, .. project, "bin", testBin.Parent.Name, testBin.Name]);
    }

    internal static int FreePort()
    {
        using var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        return ((IPEndPoint)listener.LocalEndpoint).Port;
    }

    private static void CopyDirectory(string from, string to)
    {
        if (!File.Exists(Path.Combine(from, "Server.dll")))
            throw new FileNotFoundException($"Server is not built in {from}");
        // A data folder left by a manual run of the server is not copied.
        bool Skip(string path) => Path.GetRelativePath(from, path).Split(Path.DirectorySeparatorChar)[0] == "data";
        foreach (var dir in Directory.EnumerateDirectories(from, "*", SearchOption.AllDirectories).Where(d => !Skip(d)))
            Directory.CreateDirectory(Path.Combine(to, Path.GetRelativePath(from, dir)));
        foreach (var file in Directory.EnumerateFiles(from, "*", SearchOption.AllDirectories).Where(f => !Skip(f)))
            File.Copy(file, Path.Combine(to, Path.GetRelativePath(from, file)));
    }
}
