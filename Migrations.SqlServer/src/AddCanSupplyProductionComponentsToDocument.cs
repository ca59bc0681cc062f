/*
 * EF Core migration that adds a non-nullable boolean CanSupplyProductionComponents column to the
 * Locations table and drops it on rollback.
 */
namespace Migrations.SqlServer.Data.Migrations
{
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Shared.Data.DbContexts;
    [DbContext(typeof(AppDbContext))]
    [Microsoft.EntityFrameworkCore.Migrations.MigrationAttribute("20250729171505_AddCanSupplyProductionComponentsToDocument")]
    public partial class AddCanSupplyProductionComponentsToDocument : Microsoft.EntityFrameworkCore.Migrations.Migration
    {
        protected override void Up(Microsoft.EntityFrameworkCore.Migrations.MigrationBuilder migrationBuilder)
        {
            // The column is non-nullable, so every existing Locations row is filled with false.
            migrationBuilder.AddColumn<bool>(
                name: "CanSupplyProductionComponents",
                table: "Locations",
                type: "bit",
                nullable: false,
                defaultValue: false);
        }

        protected override void Down(Microsoft.EntityFrameworkCore.Migrations.MigrationBuilder migrationBuilder)
        {
            // Dropping discards all stored values; running Up again restores every row as false.
            migrationBuilder.DropColumn(
                name: "CanSupplyProductionComponents",
                table: "Locations");
        }
    }
}
