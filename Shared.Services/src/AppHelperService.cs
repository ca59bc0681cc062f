/*
 * Works out, once at construction, the application's type, version, environment and a fixed set of
 * directory paths, then creates the writable ones. Shipped files hang off the base directory.
 * Logs, reports, updates and temp files hang off a permanent directory, which is the base
 * directory's parent when installed and the base directory itself otherwise. All properties are
 * init-only, so the values stay fixed after construction.
 */
using Shared.Common.Enums;
using Shared.Interfaces;
using NuGet.Versioning;
using System.Reflection;


namespace Shared.Services
{
    public class AppHelperService : IAppHelperService
    {
        public ApplicationType ApplicationType { get; init; }
        public SemanticVersion RuntimeVersion { get; init; }
        public RuntimeEnvironment Environment { get; init; }
        public bool IsInstalled { get; init; }
        public SemanticVersion? InstalledVersion { get; init; }
        public string BaseDirectory { get; init; }
        public string BaseDataDirectory { get; init; }
        public string PermanentDirectory { get; init; }
        public string PermanentDataDirectory { get; init; }
        public string LogsDirectory { get; init; }
        public string BaseReportsDirectory { get; init; }
        public string PermanentReportsDirectory { get; init; }
        public string UpdatesDirectory { get; init; }
        public string TempDirectory { get; init; }

        public AppHelperService(ApplicationType applicationType, bool isInstalled, SemanticVersion? installedVersion = null)
        {
            var runtimeVersion = Assembly.GetExecutingAssembly().GetName().Version!;
            var aspnetcoreEnvironment = System.Environment.GetEnvironmentVariable("ASPNETCORE_ENVIRONMENT") ?? "Production";

            ApplicationType = applicationType;
            RuntimeVersion = new SemanticVersion(runtimeVersion.Major, runtimeVersion.Minor, runtimeVersion.Build);
            // Only an exact, case-sensitive "Development" selects Development; an unset variable
            // or any other value, such as "development" or "Staging", gives Production.
            Environment = aspnetcoreEnvironment == "Development" ? RuntimeEnvironment.Development : RuntimeEnvironment.Production;
            IsInstalled = isInstalled;
            InstalledVersion = installedVersion;
            BaseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            BaseDataDirectory = Path.Join(BaseDirectory, "data");
            // When installed, a base of /opt/app/current/ joins to /opt/app/current/.., and
            // GetFullPath collapses that to /opt/app.
            PermanentDirectory = IsInstalled ? Path.GetFullPath(Path.Join(BaseDirectory, "..")) : BaseDirectory;
            PermanentDataDirectory = Path.Join(PermanentDirectory, "data");
            LogsDirectory = Path.Join(PermanentDataDirectory, "Logs");
            BaseReportsDirectory = Path.Join(BaseDirectory, "Reports");
            PermanentReportsDirectory = Path.Join(PermanentDataDirectory, "Reports");
            UpdatesDirectory = Path.Join(PermanentDataDirectory, "Updates");
            TempDirectory = Path.Join(PermanentDataDirectory, "Temp");

            // Must run after every path above is assigned, because it reads them.
            EnsureDirectoriesExist();
        }

        /// <summary>
        /// Creates only the permanent data tree, with its logs, reports, updates and temp folders;
        /// BaseDataDirectory and BaseReportsDirectory are not created here.
        /// </summary>
        private void EnsureDirectoriesExist()
        {
            if (!Directory.Exists(PermanentDataDirectory))
                Directory.CreateDirectory(PermanentDataDirectory);

            if (!Directory.Exists(LogsDirectory))
                Directory.CreateDirectory(LogsDirectory);

            if (!Directory.Exists(PermanentReportsDirectory))
                Directory.CreateDirectory(PermanentReportsDirectory);

            if (!Directory.Exists(UpdatesDirectory))
                Directory.CreateDirectory(UpdatesDirectory);

            if (!Directory.Exists(TempDirectory))
                Directory.CreateDirectory(TempDirectory);
        }
    }
}
