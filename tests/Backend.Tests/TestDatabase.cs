using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Shared.Data.DbContexts;
using Shared.Data.Interfaces;
using Shared.Data.Services;
using Shared.Events.Interfaces;
using Shared.Events.Services;

namespace Backend.Tests;

/// <summary>
/// A temporary SQLite file migrated through EfCoreMigrationService, with the context, migration
/// service and event store wired as in the server's ServiceConfiguration; the caller registers the
/// repositories and services it needs. Each <see cref="Call{TService,TResult}"/> runs in its own
/// scope, as one hub invocation does.
/// </summary>
public sealed class TestDatabase : IDisposable
{
    private readonly string _path = Path.Combine(Path.GetTempPath(), $"backend-{Guid.NewGuid():N}.db");

    public ServiceProvider Services { get; }

    private TestDatabase(Action<IServiceCollection> register)
    {
        var services = new ServiceCollection();
        services.AddDbContext<AppDbContext>(options => options.UseSqlite($"Data Source={_path}", b =>
        {
            b.MigrationsAssembly("Migrations.Sqlite");
            b.UseQuerySplittingBehavior(QuerySplittingBehavior.SplitQuery);
        }), ServiceLifetime.Scoped, ServiceLifetime.Scoped);
        services.AddSingleton<IEntityEventStore, EntityEventStore>();
        services.AddScoped<IMigrationService, EfCoreMigrationService>();
        register(services);
        Services = services.BuildServiceProvider(validateScopes: true);
    }

    /// <summary>Creates the file and migrates it, as the server does at start.</summary>
    public static async Task<TestDatabase> CreateAsync(Action<IServiceCollection> register)
    {
        var database = new TestDatabase(register);
        try
        {
            await database.Call(async (IMigrationService migrations) => { await migrations.MigrateAsync(); return true; });
            return database;
        }
        catch
        {
            database.Dispose();
            throw;
        }
    }

    public async Task<TResult> Call<TService, TResult>(Func<TService, Task<TResult>> call) where TService : notnull
    {
        await using var scope = Services.CreateAsyncScope();
        return await call(scope.ServiceProvider.GetRequiredService<TService>());
    }

    public void Dispose()
    {
        Services.Dispose();
        SqliteConnection.ClearAllPools();
        File.Delete(_path);
    }
}
