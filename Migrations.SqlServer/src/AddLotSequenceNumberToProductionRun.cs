/*
 * Adds a required integer LotSequenceNumber column to the ProductionRuns table in Up and drops it
 * again in Down, so the two methods undo each other.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20250821150723_AddLotSequenceNumberToProductionRun")]
    public partial class AddLotSequenceNumberToProductionRun : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Rows that already exist get 0, because SQL Server rejects adding a non-nullable
            // column to a table with data when no default is given.
            migrationBuilder.AddColumn<int>(
                name: "LotSequenceNumber",
                table: "ProductionRuns",
                type: "int",
                nullable: false,
                defaultValue: 0);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Any stored sequence numbers are lost, and running Up again refills them with 0.
            migrationBuilder.DropColumn(
                name: "LotSequenceNumber",
                table: "ProductionRuns");
        }
    }
}
