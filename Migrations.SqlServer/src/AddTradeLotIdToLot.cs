/*
 * Adds an optional link from Lots rows to TradeLots rows: a new TradeLotId column, an index on it,
 * then a foreign key to TradeLots.Id.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20250812104710_AddTradeLotIdToLot")]
    public partial class AddTradeLotIdToLot : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing Lots rows take null and need no default value.
            migrationBuilder.AddColumn<Guid>(
                name: "TradeLotId",
                table: "Lots",
                type: "uniqueidentifier",
                nullable: true);

            // Indexes the new column so lookups and joins on TradeLotId can use it.
            migrationBuilder.CreateIndex(
                name: "IX_Lots_TradeLotId",
                table: "Lots",
                column: "TradeLotId");

            // Comes after the column exists; rows whose TradeLotId is null are not checked against
            // TradeLots.
            migrationBuilder.AddForeignKey(
                name: "FK_Lots_TradeLots_TradeLotId",
                table: "Lots",
                column: "TradeLotId",
                principalTable: "TradeLots",
                principalColumn: "Id");
        }
    }
}
