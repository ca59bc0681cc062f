/*
 * Compares the newest full release on an update feed with the newest .nupkg already held in the
 * Updates subfolder for an application type. When the feed's version is strictly higher, it
 * downloads that package into a .partial file, checks the size and SHA256 against the feed's
 * entry, and only then renames the file to its final name. Feed sources are built lazily, one per
 * application type, and reused. The feed is read again on every check and on every download, so a
 * download always fetches whatever release is newest at that moment.
 */
using Microsoft.Extensions.Logging;
using NuGet.Versioning;
using Shared;
using Shared.Common.Enums;
using Shared.Events;
using Shared.Interfaces;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http.Json;
using System.Reflection.PortableExecutable;
using System.Runtime.Loader;
using System.Security.Cryptography;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Threading.Tasks.Dataflow;
using Velopack;
using Velopack.NuGet;
using Velopack.Sources;
using Server.Configuration;

namespace Server.Services
{
    public class UpdateDownloaderService
    {
        readonly IAppHelperService _appHelperService;
        ILogger<UpdateDownloaderService> _logger;

        public UpdateDownloaderService(IAppHelperService appHelperService, SettingsManager settingsManager, ILogger<UpdateDownloaderService> logger)
        {
            _appHelperService = appHelperService;
            _logger = logger;
            var feed = settingsManager.LoadSettings().UpdateFeed;
            // Only an absolute URI with an http or https scheme counts as a web feed. Any other
            // value is treated as a folder: a relative path is resolved against
            // PermanentDataDirectory, and an absolute path is kept as it is. For a web feed, the
            // trailing slash is trimmed so the per-app URL has exactly one slash before the
            // application type name.
            _isWebFeed = Uri.TryCreate(feed, UriKind.Absolute, out var uri) && uri.Scheme is "http" or "https";
            _feedLocation = _isWebFeed ? feed.TrimEnd('/') : Path.GetFullPath(feed, appHelperService.PermanentDataDirectory);
        }

        /// <summary>The feed: an http(s) base URL or a local folder, with one subfolder per application type.</summary>
        readonly string _feedLocation;
        readonly bool _isWebFeed;

        /// <summary>
        /// Caches filled on first use by GetLocalSource and GetRemoteSource, keyed by application
        /// type.
        /// </summary>
        Dictionary<ApplicationType, IUpdateSource> _localSources = new Dictionary<ApplicationType, IUpdateSource>();
        Dictionary<ApplicationType, IUpdateSource> _remoteSources = new Dictionary<ApplicationType, IUpdateSource>();

        private string GetAppUpdateDirectory(ApplicationType applicationType)
        {
            // The folder is created when it is missing, so the callers that enumerate or write
            // into it never meet a missing directory.
            var appPath = Path.Join(_appHelperService.UpdatesDirectory, applicationType.ToString());
            if (!Directory.Exists(appPath))
            {
                Directory.CreateDirectory(appPath);
            }
            return appPath;
        }

        private IUpdateSource GetLocalSource(ApplicationType applicationType)
        {
            if (_localSources.TryGetValue(applicationType, out var source))
            {
                return source;
            }
            _localSources[applicationType] = new SimpleFileSource(new DirectoryInfo(GetAppUpdateDirectory(applicationType)));
            return _localSources[applicationType];
        }


        private IUpdateSource GetRemoteSource(ApplicationType app)
        {
            if (_remoteSources.TryGetValue(app, out var source))
            {
                return source;
            }
            // Each application type reads its own subfolder of the feed, named after the enum
            // member, either under the base URL or under the feed folder.
            _remoteSources[app] = _isWebFeed
                ? new SimpleWebSource($"{_feedLocation}/{app}")
                : new SimpleFileSource(new DirectoryInfo(Path.Join(_feedLocation, app.ToString())));
            return _remoteSources[app];
        }

        private async Task<VelopackAsset?> GetRemoteUpdateInfo(ApplicationType app, CancellationToken cancellationToken)
        {
            var source = GetRemoteSource(app);

            // The release feed is requested for the current operating system's short name as the
            // channel, the same default that GetVeloReleaseIndexName uses.
            var releaseFeed = await source.GetReleaseFeed(Velopack.Logging.NullVelopackLogger.Instance, null, VelopackRuntimeInfo.GetOsShortName(VelopackRuntimeInfo.SystemOs), null);
            // Delta packages are ignored. MaxBy returns null when the feed lists no full release,
            // and GetLatestUpdate then reports that nothing is available.
            var latestRelease = releaseFeed.Assets
                 .Where(r => r.Type == VelopackAssetType.Full)
                .MaxBy(x => x.Version);
            return latestRelease;
        }

        private VelopackAsset? GetLocalUpdateInfo(ApplicationType app, CancellationToken cancellationToken)
        {
            var directoryInfo = new DirectoryInfo(GetAppUpdateDirectory(app));
            // The pattern matches only names ending in .nupkg, so an unfinished download ending in
            // .nupkg.partial is never taken as a local release.
            var localPackages = Directory.EnumerateFiles(directoryInfo.FullName, "*.nupkg");
            var localPackageAssets = localPackages.Select(pkg => new ZipPackage(pkg)).ToList();
            var localLatest = localPackageAssets.OrderByDescending(x => x.Version).FirstOrDefault();
            if (localLatest == null) return null;
            // No checksum is read here, because the comparison in GetLatestUpdate uses only the
            // Version.
            return VelopackAsset.FromZipPackageNoChecksum(localLatest);
        }

        public static string GetVeloReleaseIndexName(string? channel)
        {
            // A null channel falls back to the OS short name. A channel of "beta" gives
            // "releases.beta.json".
            channel ??= VelopackRuntimeInfo.GetOsShortName(VelopackRuntimeInfo.SystemOs);
            return "releases." + channel + ".json";
        }

        private async Task<VelopackAsset?> GetLatestUpdate(ApplicationType app, CancellationToken cancellationToken)
        {
            var remote = await GetRemoteUpdateInfo(app, cancellationToken);
            var local = GetLocalUpdateInfo(app, cancellationToken);

            // The decision order: if there is no remote release, return nothing. If there is no
            // local package, return the remote one. Otherwise return the remote release only when
            // it is strictly newer. For example, local 1.2.0 against remote 1.3.0 downloads, while
            // remote 1.2.0 or 1.1.0 returns null.
            if (remote == null)
            {
                return null;
            }

            if (local == null)
            {
                return remote;
            }

            if (remote.Version > local.Version)
            {
                return remote;
            }

            return null;
        }

        public async Task<bool> CheckForUpdatesAsync(ApplicationType app, CancellationToken cancellationToken)
        {
            var latestRelease = await GetLatestUpdate(app, cancellationToken);
            return latestRelease != null;

        }

        public async Task DownloadUpdatesAsync(ApplicationType applicationType, CancellationToken cancellationToken)
        {
            var latestUpdate = await GetLatestUpdate(applicationType, cancellationToken);
            if (latestUpdate == null) return;

            var updateDirectory = GetAppUpdateDirectory(applicationType);

            // GetFileName removes any directory part of the feed's file name, so the package
            // always lands directly in the app's update folder.
            var completeFile = Path.Combine(updateDirectory, Path.GetFileName(latestUpdate.FileName));
            var incompleteFile = completeFile + ".partial";

            // This removes a leftover .partial file from an earlier interrupted or rejected
            // download before writing again.
            File.Delete(incompleteFile);
            var source = GetRemoteSource(applicationType);

            // The progress callback is a no-op, so download progress is not reported.
            await source.DownloadReleaseEntry(Velopack.Logging.NullVelopackLogger.Instance, latestUpdate, incompleteFile, (_) => { }, cancellationToken);

            _logger.LogInformation($"Verifying package checksum...");
            // If verification throws, the file keeps its .partial name. It is never listed as a
            // local release, and it is deleted on the next attempt.
            VerifyPackageChecksum(latestUpdate, incompleteFile);
            // The file takes its .nupkg name only after verification, which means
            // GetLocalUpdateInfo can only ever see complete, checked packages. An existing file
            // with the same name is overwritten.
            File.Move(incompleteFile, completeFile, true);


        }


        protected void VerifyPackageChecksum(VelopackAsset release, string filePath)
        {
            var fi = new FileInfo(filePath);
            if (!fi.Exists) throw new FileNotFoundException("File doesn't exist", fi.FullName);
            // Size is compared before hashing, so a truncated file is rejected without reading it
            // all.
            if (fi.Length != release.Size) throw new IOException($"Size doesn't match ({fi.Length} != {release.Size}). File: {fi.FullName}");

            var hash = CalculateFileSHA256(fi.FullName);
            // The computed hash is uppercase hex and the comparison is ordinal, so the feed's
            // SHA256 must also be uppercase hex to match.
            if (!hash.Equals(release.SHA256, StringComparison.Ordinal)) throw new IOException($"SHA256 doesn't match ({release.SHA256} != {hash}). File: {fi.FullName}");
        }


        string CalculateFileSHA256(string filePath)
        {
            using (SHA256 sha256 = SHA256.Create())
            {
                using (FileStream stream = File.OpenRead(filePath))
                {
                    byte[] hashBytes = sha256.ComputeHash(stream);
                    // BitConverter joins bytes as dash-separated uppercase pairs, so the bytes
                    // 0x0A and 0xFF give "0A-FF", which becomes "0AFF".
                    return BitConverter.ToString(hashBytes).Replace("-", string.Empty);
                }
            }
        }
    }
}
