/*
 * Links each Terminals row to up to two Locations rows through two nullable GUID columns, each
 * indexed and enforced by a foreign key. Up adds the columns first, then the indexes, then the
 * keys, because a key can only be defined on a column that already exists.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20250707114542_AddComponentLocationIdAndFinishedProductLocationIdToTerminal")]
    public partial class AddComponentLocationIdAndFinishedProductLocationIdToTerminal : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing terminal rows stay valid and receive NULL rather than needing
            // a value.
            migrationBuilder.AddColumn<Guid>(
                name: "ComponentLocationId",
                table: "Terminals",
                type: "uniqueidentifier",
                nullable: true);

            migrationBuilder.AddColumn<Guid>(
                name: "FinishedProductLocationId",
                table: "Terminals",
                type: "uniqueidentifier",
                nullable: true);

            // Indexes the key column, which speeds joins and the reference checks made when a
            // location is deleted.
            migrationBuilder.CreateIndex(
                name: "IX_Terminals_ComponentLocationId",
                table: "Terminals",
                column: "ComponentLocationId");

            migrationBuilder.CreateIndex(
                name: "IX_Terminals_FinishedProductLocationId",
                table: "Terminals",
                column: "FinishedProductLocationId");

            // NoAction makes deleting a still-referenced location fail instead of cascading or
            // clearing the column; NULL values are not checked.
            migrationBuilder.AddForeignKey(
                name: "FK_Terminals_Locations_ComponentLocationId",
                table: "Terminals",
                column: "ComponentLocationId",
                principalTable: "Locations",
                principalColumn: "Id",
                onDelete: ReferentialAction.NoAction);

            // Same rule as the first key, so both columns may point at the same location or at
            // different ones.
            migrationBuilder.AddForeignKey(
                name: "FK_Terminals_Locations_FinishedProductLocationId",
                table: "Terminals",
                column: "FinishedProductLocationId",
                principalTable: "Locations",
                principalColumn: "Id",
                onDelete: ReferentialAction.NoAction);
        }
    }
}
