/*
 * Schema migration that adds a Version column to LotSequenceCounters and a filtered unique index,
 * so at most one row with IsDeleted = 0 exists per production date, packing center location and
 * series.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20250904141537_AddVersionToLotSequenceCounter")]
    /// <inheritdoc />
    public partial class AddVersionToLotSequenceCounter : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is non-nullable, so rows already in the table get the default 0.
            migrationBuilder.AddColumn<int>(
                name: "Version",
                table: "LotSequenceCounters",
                type: "int",
                nullable: false,
                defaultValue: 0);

            // Rows with any other IsDeleted value may repeat the key. The index build fails if
            // rows with IsDeleted = 0 already repeat it.
            migrationBuilder.CreateIndex(
                name: "IX_LotSequenceCounters_ProductionDate_PackingCenterLocationId_SeriesId",
                table: "LotSequenceCounters",
                columns: new[] { "ProductionDate", "PackingCenterLocationId", "SeriesId" },
                unique: true,
                filter: "IsDeleted = 0");
        }
    }
}
