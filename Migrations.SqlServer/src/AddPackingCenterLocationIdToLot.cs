/*
 * Adds an optional link from each lot to a packing-center location: a nullable column on Lots,
 * then an index on it, then a foreign key to Locations.Id.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Metadata;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20250812122631_AddPackingCenterLocationIdToLot")]
    /// <inheritdoc />
    public partial class AddPackingCenterLocationIdToLot : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing Lots rows get NULL and need no default value.
            migrationBuilder.AddColumn<Guid>(
                name: "PackingCenterLocationId",
                table: "Lots",
                type: "uniqueidentifier",
                nullable: true);

            // SQL Server does not index foreign-key columns itself, so joins and lookups by
            // location would otherwise scan Lots.
            migrationBuilder.CreateIndex(
                name: "IX_Lots_PackingCenterLocationId",
                table: "Lots",
                column: "PackingCenterLocationId");

            // No onDelete is given, so the default NoAction applies: deleting a Location still
            // referenced by a lot fails, while NULL values are not checked.
            migrationBuilder.AddForeignKey(
                name: "FK_Lots_Locations_PackingCenterLocationId",
                table: "Lots",
                column: "PackingCenterLocationId",
                principalTable: "Locations",
                principalColumn: "Id");
        }
    }
}
