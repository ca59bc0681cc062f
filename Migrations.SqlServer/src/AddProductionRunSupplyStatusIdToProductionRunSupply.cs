/*
 * Links ProductionRunSupplies rows to an optional ProductionRunSupplyStatuses row by adding a
 * nullable GUID column, an index on it, then a foreign key, in an order where each step needs the
 * column already added.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

namespace Migrations.SqlServer.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20250717153938_AddProductionRunSupplyStatusIdToProductionRunSupply")]
    public partial class AddProductionRunSupplyStatusIdToProductionRunSupply : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing rows stay valid without a default and hold null until a status
            // is set.
            migrationBuilder.AddColumn<Guid>(
                name: "ProductionRunSupplyStatusId",
                table: "ProductionRunSupplies",
                type: "uniqueidentifier",
                nullable: true);

            migrationBuilder.CreateIndex(
                name: "IX_ProductionRunSupplies_ProductionRunSupplyStatusId",
                table: "ProductionRunSupplies",
                column: "ProductionRunSupplyStatusId");

            // NoAction makes deleting a referenced status fail while supplies still point at it,
            // rather than cascading or nulling.
            migrationBuilder.AddForeignKey(
                name: "FK_ProductionRunSupplies_ProductionRunSupplyStatuses_ProductionRunSupplyStatusId",
                table: "ProductionRunSupplies",
                column: "ProductionRunSupplyStatusId",
                principalTable: "ProductionRunSupplyStatuses",
                principalColumn: "Id",
                onDelete: ReferentialAction.NoAction);
        }
    }
}
