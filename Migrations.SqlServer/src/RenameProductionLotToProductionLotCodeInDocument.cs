/*
 * Renames the ProductionLot column of the Documents table to ProductionLotCode, and back again on
 * rollback. Up and Down are exact mirrors, so applying then reverting restores the original column
 * name.
 */
#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Migrations.SqlServer.Data.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20250812102115_RenameProductionLotToProductionLotCodeInDocument")]
    public partial class RenameProductionLotToProductionLotCodeInDocument : Microsoft.EntityFrameworkCore.Migrations.Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // A rename rather than a drop and add, so existing values in the column carry over
            // unchanged.
            migrationBuilder.RenameColumn(
                name: "ProductionLot",
                table: "Documents",
                newName: "ProductionLotCode"
            );
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The old name here must match the new name set in Up, or the rollback cannot find the
            // column.
            migrationBuilder.RenameColumn(
                name: "ProductionLotCode",
                table: "Documents",
                newName: "ProductionLot"
            );
        }
    }
}
