using System.Text.Json;
using System.Text.Json.Serialization;
using Shared.Interfaces;

namespace Server.Configuration
{
    /// <summary>
    /// Reads the settings file <c>settings.json</c> in the app's permanent data folder, writing it
    /// with the defaults (SQLite database in the same folder) when it doesn't exist yet.
    /// </summary>
    public class SettingsManager(IAppHelperService appHelperService)
    {
        public const string FileName = "settings.json";

        private static readonly JsonSerializerOptions JsonOptions = new()
        {
            WriteIndented = true,
            PropertyNameCaseInsensitive = true,
            Converters = { new JsonStringEnumConverter() },
        };

        private readonly Lock _lock = new();

        public string FilePath { get; } = Path.Join(appHelperService.PermanentDataDirectory, FileName);

        public AppSettings LoadSettings()
        {
            lock (_lock)
            {
                if (File.Exists(FilePath))
                    return JsonSerializer.Deserialize<AppSettings>(File.ReadAllText(FilePath), JsonOptions) ?? new AppSettings();

                var settings = new AppSettings();
                Directory.CreateDirectory(Path.GetDirectoryName(FilePath)!);
                File.WriteAllText(FilePath, JsonSerializer.Serialize(settings, JsonOptions));
                return settings;
            }
        }
    }
}
