/*
 * EF Core migration that adds a required TradeLotCode text column to the ProductionRuns table on
 * Up and removes it on Down, so the two methods mirror each other.
 */
namespace Migrations.SqlServer.Data.Migrations
{
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Microsoft.EntityFrameworkCore.Migrations;
    using Shared.Data.DbContexts;

    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20250821144450_AddTradeLotCodeToProductionRun")]
    public partial class AddTradeLotCodeToProductionRun : Microsoft.EntityFrameworkCore.Migrations.Migration
    {
        /// <inheritdoc />
        protected override void Up(Microsoft.EntityFrameworkCore.Migrations.MigrationBuilder migrationBuilder)
        {
            // Because the column is non-nullable, existing rows are filled with the empty-string
            // default; SQL Server rejects adding a NOT NULL column without a default to a table
            // that already has rows.
            migrationBuilder.AddColumn<string>(
                name: "TradeLotCode",
                table: "ProductionRuns",
                type: "nvarchar(max)",
                nullable: false,
                defaultValue: "");
        }

        /// <inheritdoc />
        protected override void Down(Microsoft.EntityFrameworkCore.Migrations.MigrationBuilder migrationBuilder)
        {
            // Rolling back deletes any lot codes already stored in this column.
            migrationBuilder.DropColumn(
                name: "TradeLotCode",
                table: "ProductionRuns");
        }
    }
}
