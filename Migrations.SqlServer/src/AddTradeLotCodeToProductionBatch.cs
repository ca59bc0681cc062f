/*
 * Entity Framework Core migration that adds a required TradeLotCode text column to
 * ProductionBatches on upgrade and removes it on rollback.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(Shared.Data.DbContexts.AppDbContext))]
    [Migration("20250908110949_AddTradeLotCodeToProductionBatch")]
    public partial class AddTradeLotCodeToProductionBatch : Microsoft.EntityFrameworkCore.Migrations.Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Because the column is non-nullable, the default value is what fills it in rows that
            // already exist.
            migrationBuilder.AddColumn<string>(
                name: "TradeLotCode",
                table: "ProductionBatches",
                type: "nvarchar(max)",
                nullable: false,
                defaultValue: "");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards every stored trade lot code.
            migrationBuilder.DropColumn(
                name: "TradeLotCode",
                table: "ProductionBatches");
        }
    }
}
