namespace Migrations.SqlServer.Data.Migrations;

using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

[DbContext(typeof(AppDbContext))]
[Migration("20250722112443_AddBestBeforeDateToProductionRunProduct")]
public partial class AddBestBeforeDateToProductionRunProduct : Migration
{
    /// <summary>
    /// Keep this public and parameterless, because EF Core creates migrations by reflection.
    /// </summary>
    public AddBestBeforeDateToProductionRunProduct()
    {
    }
}
