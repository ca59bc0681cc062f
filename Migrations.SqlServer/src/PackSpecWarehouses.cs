/*
 * Declares an Entity Framework Core migration bound to AppDbContext under the identifier in its
 * Migration attribute.
 */
using Microsoft.EntityFrameworkCore.Design;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations;

[Microsoft.EntityFrameworkCore.Infrastructure.DbContext(typeof(Shared.Data.DbContexts.AppDbContext))]
[Microsoft.EntityFrameworkCore.Migrations.Migration("20250603120030_PackSpecWarehouses")]
public partial class PackSpecWarehouses : Microsoft.EntityFrameworkCore.Migrations.Migration
{
    /// <summary>
    /// Parameterless constructor lets Entity Framework Core create the migration instance by
    /// reflection.
    /// </summary>
    public PackSpecWarehouses()
    {
    }
}
