/*
 * Migration that removes the ProductionQuantity column from the Documents table on upgrade and
 * recreates it on rollback.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

namespace Migrations.SqlServer.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20250911092705_RemoveProductionQuantityFromDocument")]
    public partial class RemoveProductionQuantityFromDocument : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Any stored values are lost here, and rolling back cannot bring them back.
            migrationBuilder.DropColumn(
                name: "ProductionQuantity",
                table: "Documents");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The column is nullable, so existing rows need no default. NUMERIC(18,6) keeps 12
            // digits before the decimal point and 6 after it.
            migrationBuilder.AddColumn<decimal>(
                name: "ProductionQuantity",
                table: "Documents",
                type: "NUMERIC(18,6)",
                precision: 18,
                scale: 6,
                nullable: true);
        }
    }
}
