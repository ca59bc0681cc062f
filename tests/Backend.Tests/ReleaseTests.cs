/*
 * Drives the release flow against real temporary folders rather than a package host. Package
 * writes minimal package files, and Helper builds an AppHelperService rooted in a test folder.
 * Each test then checks which files end up where. The first test runs the background downloader
 * over a local feed and then asks it directly whether anything newer remains. The second seeds the
 * Updates folder of the shared test server and goes through ApiReleaseService and plain HTTP. The
 * fixture's server is shared by the whole class, while _root is unique to each test instance and
 * is removed by Dispose.
 */
using System.IO.Compression;
using System.Net;
using Microsoft.Extensions.Logging.Abstractions;
using Server.BackgroundServices;
using Server.Configuration;
using Server.Services;
using Shared.Client.Services;
using Shared.Common.Enums;
using Shared.Services;

namespace Backend.Tests;

/// <summary>
/// The update feed (a local folder, never the network) → UpdateDownloadBackgroundService →
/// Updates folder → Release_* hub calls and GET /api/update/{app} → ApiReleaseService.
/// </summary>
public sealed class ReleaseTests(TestServer server) : IClassFixture<TestServer>, IDisposable
{
    /// <summary>
    /// A fresh Guid per instance gives every test its own folder. Nothing is created here; only the
    /// tests create folders.
    /// </summary>
    private readonly string _root = Path.Combine(Path.GetTempPath(), $"releasetests-{Guid.NewGuid():N}");

    public void Dispose()
    {
        // Deletion is best effort: an IOException, for example from a file still held open, is
        // swallowed so cleanup never fails a test. Other exceptions still propagate.
        try { Directory.Delete(_root, recursive: true); } catch (IOException) { }
    }

    [Fact]
    public async Task Release_BackgroundService_DownloadsOnlyNewerPackageFromLocalFeed()
    {
        // The downloader runs as the Server application type, while the packages it fetches are
        // for Backoffice.
        var helper = Helper(Path.Combine(_root, "server"), ApplicationType.Server);
        // The default setting: <PermanentDataDirectory>/UpdateFeed/<ApplicationType>.
        var feed = Path.Combine(helper.PermanentDataDirectory, "UpdateFeed", nameof(ApplicationType.Backoffice));
        var updates = Path.Combine(helper.UpdatesDirectory, nameof(ApplicationType.Backoffice));
        // Worked case: the feed holds 1.0.0 and 2.0.0 while Updates already holds 1.5.0, so only
        // 2.0.0 is newer than what is already there.
        Package(feed, "Backoffice", "1.0.0");
        var newest = Package(feed, "Backoffice", "2.0.0");
        Package(updates, "Backoffice", "1.5.0");

        var settings = new SettingsManager(helper);
        // Settings are read from the helper's fresh folders, where this test has saved nothing, so
        // the value is the default relative name and not a full path.
        Assert.Equal("UpdateFeed", settings.LoadSettings().UpdateFeed);
        var downloader = new UpdateDownloaderService(helper, settings, NullLogger<UpdateDownloaderService>.Instance);
        using var background = new UpdateDownloadBackgroundService(downloader, NullLogger<UpdateDownloadBackgroundService>.Instance);
        // StartAsync only launches the service's loop. The download happens in the background, so
        // the test then polls for the file.
        await background.StartAsync(CancellationToken.None);
        var target = Path.Combine(updates, Path.GetFileName(newest));
        // Polls at most 100 times with 100 ms between checks, about ten seconds. If the file never
        // appears, the test carries on and fails at the byte comparison.
        for (var i = 0; i < 100 && !File.Exists(target); i++)
            await Task.Delay(100);
        // Stopping first ends the background loop before the folder is inspected.
        await background.StopAsync(CancellationToken.None);

        Assert.Equal(File.ReadAllBytes(newest), File.ReadAllBytes(target));
        // Exactly two files remain: the untouched 1.5.0 and the copied 2.0.0. The feed's 1.0.0
        // never arrives.
        Assert.Equal(["Backoffice-1.5.0-full.nupkg", "Backoffice-2.0.0-full.nupkg"],
            Directory.GetFiles(updates).Select(Path.GetFileName).Order().ToArray());
        // With 2.0.0 already in Updates the feed has nothing newer, so a direct check reports no
        // update.
        Assert.False(await downloader.CheckForUpdatesAsync(ApplicationType.Backoffice, CancellationToken.None));
        Assert.False(await downloader.CheckForUpdatesAsync(ApplicationType.Server, CancellationToken.None)); // no feed folder
    }

    [Fact]
    public async Task Release_ServerReportsServesAndRefusesApply()
    {
        // These folders belong to the shared fixture server, so the packages written here are the
        // ones it reports and serves.
        var updates = Path.Combine(ServerDataDirectory(), "Updates");
        // Worked case: Server has 8.0.0 and 9.0.0. Backoffice has 3.0.0, 3.1.0 and 3.0.5, written
        // in that order, so the newest by version (3.1.0) is not the last file written.
        Package(Path.Combine(updates, "Server"), "Server", "8.0.0");
        Package(Path.Combine(updates, "Server"), "Server", "9.0.0");
        Package(Path.Combine(updates, "Backoffice"), "Backoffice", "3.0.0");
        var served = Package(Path.Combine(updates, "Backoffice"), "Backoffice", "3.1.0");
        Package(Path.Combine(updates, "Backoffice"), "Backoffice", "3.0.5");

        var (api, _) = await server.ConnectAsync();
        // The client side is a Backoffice terminal with its own folders under _root, separate from
        // the server's folders.
        var terminal = Helper(Path.Combine(_root, "terminal"), ApplicationType.Backoffice);
        var release = new ApiReleaseService(terminal, api, NullLogger<ApiReleaseService>.Instance);

        // Same Shared.Services build on both sides, so the same running version.
        Assert.Equal(terminal.RuntimeVersion, await release.GetServerVersionAsync());
        // The higher of the two server packages, 9.0.0, is reported as the available server
        // update.
        Assert.Equal(new NuGet.Versioning.SemanticVersion(9, 0, 0), await release.CheckForServerUpdatesAsync());

        // The download lands in a packages folder under the terminal's PermanentDirectory. It
        // keeps the source file's name and matches the source byte for byte.
        var saved = await release.DownloadApplicationUpdate();
        Assert.Equal(Path.Combine(terminal.PermanentDirectory, "packages", "Backoffice-3.1.0-full.nupkg"), saved);
        Assert.Equal(File.ReadAllBytes(served), File.ReadAllBytes(saved));

        using var http = new HttpClient();
        // An application type with no folder under Updates gets 404.
        using var none = await http.GetAsync($"http://127.0.0.1:{server.Port}/api/update/BarnEntry");
        Assert.Equal(HttpStatusCode.NotFound, none.StatusCode);
        using var newestServer = await http.GetAsync($"http://127.0.0.1:{server.Port}/api/update/Server");
        // The endpoint picks 9.0.0 over 8.0.0 and names the file in Content-Disposition.
        Assert.Equal("Server-9.0.0-full.nupkg", newestServer.Content.Headers.ContentDisposition?.FileName);

        // The test server is not a Velopack install: apply is refused and nothing is copied.
        Assert.False(await release.ApplyServerUpdateAsync(new NuGet.Versioning.SemanticVersion(9, 0, 0)));
        // The refused apply left no packages folder beside the server's data folder.
        Assert.False(Directory.Exists(Path.Combine(ServerDataDirectory(), "..", "packages")));
    }

    /// <summary>The fixture's server runs from a private temp copy; its data folder is where
    /// AppHelperService puts Updates for a non-installed run.</summary>
    private string ServerDataDirectory() =>
        Path.Combine(server.ServerDirectory, "data");

    private static AppHelperService Helper(string permanent, ApplicationType type)
    {
        // Every folder of the helper is set explicitly under <permanent>/data, so nothing depends
        // on the machine's real paths.
        var data = Path.Combine(permanent, "data");
        var helper = new AppHelperService(type, isInstalled: false)
        {
            PermanentDirectory = permanent,
            PermanentDataDirectory = data,
            UpdatesDirectory = Path.Combine(data, "Updates"),
            TempDirectory = Path.Combine(data, "Temp"),
            LogsDirectory = Path.Combine(data, "Logs"),
        };
        // Creating Temp also creates its parent data folder. Updates and Logs are not created
        // here.
        Directory.CreateDirectory(helper.TempDirectory);
        return helper;
    }

    /// <summary>The channel vpk writes into a package, which the feed's SimpleFileSource asks for.</summary>
    private static readonly string Channel = Velopack.VelopackRuntimeInfo.GetOsShortName(Velopack.VelopackRuntimeInfo.SystemOs);

    /// <summary>A minimal Velopack package: a zip holding a .nuspec with id, version and channel.</summary>
    private static string Package(string directory, string id, string version)
    {
        // The folder is created on demand, so a package can be the first file in a new feed or
        // Updates folder.
        Directory.CreateDirectory(directory);
        // The file name follows the <id>-<version>-full.nupkg pattern that the tests later assert
        // on.
        var path = Path.Combine(directory, $"{id}-{version}-full.nupkg");
        using var zip = ZipFile.Open(path, ZipArchiveMode.Create);
        // The .nuspec carries id, version and the OS channel. The text is written as it is, so id
        // and version must not need XML escaping.
        using (var nuspec = new StreamWriter(zip.CreateEntry($"{id}.nuspec").Open()))
            nuspec.Write($"<?xml version=\"1.0\"?><package><metadata><id>{id}</id><version>{version}</version><channel>{Channel}</channel></metadata></package>");
        // A payload file holding the version gives each package different bytes, so the byte
        // comparisons can tell packages apart.
        using (var content = new StreamWriter(zip.CreateEntry("lib/app/version.txt").Open()))
            content.Write(version);
        // The zip is disposed as the method returns, so the file is complete by the time the
        // caller reads it.
        return path;
    }
}
