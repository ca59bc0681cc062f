/*
 * Extends the LotSequenceCounters table with two optional GUID references, one to Locations and
 * one to Series, each backed by its own index and foreign key. Entity Framework Core runs Up when
 * applying this migration against SQL Server, adding the columns first, then the indexes, then the
 * constraints that rely on those columns.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20250904141013_AddSeriesIdAndPackingCenterLocationIdToLotSequenceCounter")]
    public partial class AddSeriesIdAndPackingCenterLocationIdToLotSequenceCounter : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so rows already in the table stay valid without a backfill and hold NULL
            // here.
            migrationBuilder.AddColumn<Guid>(
                name: "PackingCenterLocationId",
                table: "LotSequenceCounters",
                type: "uniqueidentifier",
                nullable: true);

            migrationBuilder.AddColumn<Guid>(
                name: "SeriesId",
                table: "LotSequenceCounters",
                type: "uniqueidentifier",
                nullable: true);

            // Indexing each foreign key column speeds up joins and lookups by location or by
            // series.
            migrationBuilder.CreateIndex(
                name: "IX_LotSequenceCounters_PackingCenterLocationId",
                table: "LotSequenceCounters",
                column: "PackingCenterLocationId");

            migrationBuilder.CreateIndex(
                name: "IX_LotSequenceCounters_SeriesId",
                table: "LotSequenceCounters",
                column: "SeriesId");

            // Simple FKs
            migrationBuilder.AddForeignKey(
                name: "FK_LotSequenceCounters_Locations_PackingCenterLocationId",
                table: "LotSequenceCounters",
                column: "PackingCenterLocationId",
                principalTable: "Locations",
                principalColumn: "Id");

            // SQL Server does not check rows whose SeriesId is NULL against Series, so existing
            // counters pass this constraint.
            migrationBuilder.AddForeignKey(
                name: "FK_LotSequenceCounters_Series_SeriesId",
                table: "LotSequenceCounters",
                column: "SeriesId",
                principalTable: "Series",
                principalColumn: "Id");
        }
    }
}
