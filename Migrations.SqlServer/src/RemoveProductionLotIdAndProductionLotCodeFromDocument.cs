/*
 * Schema migration for the Documents table: Up removes the ProductionLotCode column, and Down adds
 * it back so the migration can be reversed. Reverting restores the column but not the values it
 * held before Up ran.
 */
#nullable disable

using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace Migrations.SqlServer.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20250911093229_RemoveProductionLotIdAndProductionLotCodeFromDocument")]
    public partial class RemoveProductionLotIdAndProductionLotCodeFromDocument : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards every value stored in it.
            migrationBuilder.DropColumn(
                name: "ProductionLotCode",
                table: "Documents");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The column comes back as non-nullable, so the default value fills it for rows
            // already in the table.
            migrationBuilder.AddColumn<string>(
                name: "ProductionLotCode",
                table: "Documents",
                type: "nvarchar(max)",
                nullable: false,
                defaultValue: "");
        }
    }
}
