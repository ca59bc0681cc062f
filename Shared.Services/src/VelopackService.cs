/*
 * Finds update packages stored on disk, with one subfolder per application type under the shared
 * updates directory. Local update sources are built lazily and cached per type. The newest package
 * in a folder is chosen by opening each .nupkg and comparing versions.
 */
using NuGet.Versioning;
using Microsoft.Extensions.Logging;
using Velopack;
using Velopack.NuGet;
using Velopack.Locators;
using Velopack.Sources;
using Shared.Common.Enums;
using Shared.Interfaces;

namespace Shared.Services
{
    public class VelopackService
    {
        private IAppHelperService _appHelperService;
        private ILogger<VelopackService> _logger;
        private Dictionary<ApplicationType, IUpdateSource> _localSources = [];
        private Dictionary<ApplicationType, IUpdateSource> _remoteSources = [];

        public VelopackService(IAppHelperService appHelperService, ILogger<VelopackService> logger)
        {
            _appHelperService = appHelperService;
            _logger = logger;
        }

        private string GetAppUpdateDirectory(ApplicationType applicationType)
        {
            // The folder is named after the enum value, so type X maps to <UpdatesDirectory>/X; it
            // is created if missing on every call.
            string appUpdatesDirectory = Path.Join(_appHelperService.UpdatesDirectory, applicationType.ToString());

            if (!Directory.Exists(appUpdatesDirectory))
                Directory.CreateDirectory(appUpdatesDirectory);

            return appUpdatesDirectory;
        }

        private IUpdateSource GetLocalSource(ApplicationType applicationType)
        {
            // Each type gets one SimpleFileSource, created on first request and reused afterwards.
            if (_localSources.TryGetValue(applicationType, out var source))
                return source;

            _localSources[applicationType] = new SimpleFileSource(new DirectoryInfo(GetAppUpdateDirectory(applicationType)));
            return _localSources[applicationType];
        }

        public async Task<VelopackAsset?> GetLocalUpdateInfo(ApplicationType app, CancellationToken cancellationToken)
        {
            // The remaining work is synchronous.
            await Task.CompletedTask;
         
            DirectoryInfo appUpdatesDirectory = new(GetAppUpdateDirectory(app));

            // Every package is opened to read its version, and the highest version wins regardless
            // of file name or timestamp.
            var lastUpdate = appUpdatesDirectory
                .EnumerateFiles("*.nupkg")
                .Select(pkg => new ZipPackage(pkg.FullName, false))
                .ToList()
                .OrderByDescending(x => x.Version)
                .FirstOrDefault();

            // A folder with no .nupkg files yields null rather than an error.
            if (lastUpdate is null) return null;

            // The asset is built from the package metadata without computing a checksum.
            return VelopackAsset.FromZipPackageNoChecksum(lastUpdate);
        }
    }
}
