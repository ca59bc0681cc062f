using System.Data;
using SqlKata.Compilers;
using SqlKata.Execution;

namespace Shared.Data.Managers;

/// <summary>
/// Holds the SqlKata query factory and transaction that the data migrations
/// (BackfillDocumentStatusChanges, MigrateCustomerAddressFieldsToCustomerAddressTable,
/// BackfillEggGraderVirtualLocations) run their queries on. Whoever runs the migrations calls
/// <see cref="Initialize"/> with the connection the migrations run on, and with its open
/// transaction when there is one, before those migrations are applied.
/// </summary>
public static class SqlKataManager
{
    private static QueryFactory? _queryFactory;
    private static IDbTransaction? _transaction;

    /// <summary>
    /// Sets the connection (compiled for SQL Server) and the transaction the migrations' queries use.
    /// </summary>
    public static void Initialize(IDbConnection connection, IDbTransaction? transaction = null)
    {
        ArgumentNullException.ThrowIfNull(connection);
        _queryFactory = new QueryFactory(connection, new SqlServerCompiler());
        _transaction = transaction;
    }

    /// <summary>The query factory set by <see cref="Initialize"/>.</summary>
    /// <exception cref="InvalidOperationException">Initialize has not been called.</exception>
    public static QueryFactory GetQueryFactory() =>
        _queryFactory ?? throw new InvalidOperationException(
            "SqlKataManager.Initialize must be called with the migration connection before the data migrations run.");

    /// <summary>The transaction set by <see cref="Initialize"/>, or null when the queries run without one.</summary>
    public static IDbTransaction? GetTransaction() => _transaction;
}
