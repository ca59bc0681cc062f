namespace Migrations.SqlServer.Data.Migrations;

using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

[DbContext(typeof(AppDbContext))]
[Migration("20250910092557_AddEggGraderIdToDocument")]
public partial class AddEggGraderIdToDocument : Migration
{
    /// <summary>
    /// EF Core creates migrations by reflection, so keep this constructor parameterless.
    /// </summary>
    public AddEggGraderIdToDocument()
    {
    }
}
