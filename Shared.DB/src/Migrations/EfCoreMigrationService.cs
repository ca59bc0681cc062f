using Microsoft.EntityFrameworkCore;
using Shared.Data.DbContexts;
using Shared.Data.Interfaces;

namespace Shared.Data.Services
{
    /// <summary>
    /// Applies the pending EF Core migrations of the configured provider's migrations assembly
    /// (Migrations.Sqlite or Migrations.SqlServer), creating the database when absent.
    /// </summary>
    public class EfCoreMigrationService(AppDbContext dbContext) : IMigrationService
    {
        public Task MigrateAsync(CancellationToken cancellationToken = default) =>
            dbContext.Database.MigrateAsync(cancellationToken);
    }
}
