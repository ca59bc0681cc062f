using NuGet.Versioning;
using Shared.Common.Enums;

namespace Shared.Interfaces
{
    /// <summary>
    /// Application folders and version details, so callers do not build paths themselves.
    /// </summary>
    public interface IAppHelperService
    {
        public ApplicationType ApplicationType { get; }             // Windows, Backoffice ou Web

        public SemanticVersion RuntimeVersion { get; }              // Versão deste programa

        public RuntimeEnvironment Environment { get; }              // Produção ou Desenvolvimento

        public bool IsInstalled { get; }                            // Está instalado?

        /// <summary>
        /// Compare with RuntimeVersion to tell whether the running program differs from the
        /// installed one.
        /// </summary>
        public SemanticVersion InstalledVersion { get; }            // Versão da instalação.

        public string BaseDirectory { get; }
        public string BaseDataDirectory { get; }                    // Directoria base dos dados da aplicação
        /// <summary>
        /// Use the permanent folders for anything that must survive an update; the base folders may
        /// be replaced.
        /// </summary>
        public string PermanentDirectory { get; }                   // Directoria Permanente (não apagada em updates)
        public string PermanentDataDirectory { get; }               // Directoria Permanente dos dados da aplicação

        public string LogsDirectory { get; }                        // Logs

        public string BaseReportsDirectory { get; }
        /// <summary>
        /// Report files kept in the permanent folder are not lost when the program updates.
        /// </summary>
        public string PermanentReportsDirectory { get; }            // Relatórios

        public string UpdatesDirectory { get; }                     // Updates

        public string TempDirectory { get; }                        // Temporários
    }
}
