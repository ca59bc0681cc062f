/*
 * Adds an optional link from each production run to a packing-center location: a nullable GUID
 * column, an index on it, and a foreign key to Locations.Id. The column must be created before the
 * index and key can refer to it.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20250716155055_AddPackingCenterLocationIdToProductionRun")]
    public partial class AddPackingCenterLocationIdToProductionRun : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing rows get NULL and need no backfill; NULL also passes the
            // foreign key check.
            migrationBuilder.AddColumn<Guid>(
                name: "PackingCenterLocationId",
                table: "ProductionRuns",
                type: "uniqueidentifier",
                nullable: true);

            migrationBuilder.CreateIndex(
                name: "IX_ProductionRuns_PackingCenterLocationId",
                table: "ProductionRuns",
                column: "PackingCenterLocationId");

            // NoAction means deleting a location that any run still references fails instead of
            // cascading or clearing the column.
            migrationBuilder.AddForeignKey(
                name: "FK_ProductionRuns_Locations_PackingCenterLocationId",
                table: "ProductionRuns",
                column: "PackingCenterLocationId",
                principalTable: "Locations",
                principalColumn: "Id",
                onDelete: ReferentialAction.NoAction);
        }
    }
}
