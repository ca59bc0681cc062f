namespace Shared.Data.Interfaces
{
    /// <summary>Brings the database schema up to date (run once at server start).</summary>
    public interface IMigrationService
    {
        Task MigrateAsync(CancellationToken cancellationToken = default);
    }
}
