using Microsoft.Data.SqlClient;
using Microsoft.Data.Sqlite;

namespace Server.Configuration
{
    /// <summary>The server's settings file (see SettingsManager); defaults give a SQLite database.</summary>
    public class AppSettings
    {
        public DatabaseSettings Database { get; set; } = new();

        /// <summary>Velopack update feed: a folder (relative = under the permanent data folder) holding one
        /// subfolder per ApplicationType, or an http(s) base URL (<c>{UpdateFeed}/{ApplicationType}</c>).</summary>
        public string UpdateFeed { get; set; } = "UpdateFeed";
    }

    public enum DatabaseProvider
    {
        Sqlite,
        SqlServer,
    }

    public class DatabaseSettings
    {
        public DatabaseProvider DatabaseProvider { get; set; } = DatabaseProvider.Sqlite;
        public SqliteSettings Sqlite { get; set; } = new();
        public SqlServerSettings SqlServer { get; set; } = new();
    }

    public class SqliteSettings
    {
        /// <summary>Database file; a relative path is taken from the permanent data folder.</summary>
        public string FileName { get; set; } = "database.db";

        public string GetConnectionString(string permanentDataDir) =>
            new SqliteConnectionStringBuilder { DataSource = Path.Combine(permanentDataDir, FileName) }.ToString();
    }

    public class SqlServerSettings
    {
        public string Server { get; set; } = "localhost";
        public string Database { get; set; } = "Server";
        /// <summary>Windows authentication; when false UserId/Password are used.</summary>
        public bool TrustedConnection { get; set; } = true;
        public string UserId { get; set; } = string.Empty;
        public string Password { get; set; } = string.Empty;
        public bool TrustServerCertificate { get; set; } = true;

        public string GetConnectionString()
        {
            var builder = new SqlConnectionStringBuilder
            {
                DataSource = Server,
                InitialCatalog = Database,
                IntegratedSecurity = TrustedConnection,
                TrustServerCertificate = TrustServerCertificate,
            };
            if (!TrustedConnection)
            {
                builder.UserID = UserId;
                builder.Password = Password;
            }
            return builder.ToString();
        }
    }
}
