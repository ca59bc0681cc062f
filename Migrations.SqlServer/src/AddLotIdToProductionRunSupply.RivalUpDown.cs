/*
 * Entity Framework Core migration that adds a required integer LotId column to the
 * Shared.ProductionRunSupplies table, indexes it and ties it by foreign key to Shared.Lots.Id;
 * Down undoes these steps in reverse order.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20250722095828_AddLotIdToProductionRunSupply")]
    public partial class AddLotIdToProductionRunSupply : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Because the column is not nullable, rows already in the table are filled with 0,
            // which is the value the foreign key below checks against Shared.Lots.
            migrationBuilder.AddColumn<int>(
                name: "LotId",
                table: "Shared.ProductionRunSupplies",
                type: "int",
                nullable: false,
                defaultValue: 0);

            // A separate index on LotId lets lookups and joins from a lot to its supplies avoid
            // scanning the whole table.
            migrationBuilder.CreateIndex(
                name: "IX_Shared.ProductionRunSupplies_LotId",
                table: "Shared.ProductionRunSupplies",
                column: "LotId");

            // Restrict makes SQL Server refuse to delete a lot while any supply row still points
            // at it.
            migrationBuilder.AddForeignKey(
                name: "FK_Shared.ProductionRunSupplies_Shared.Lots_LotId",
                table: "Shared.ProductionRunSupplies",
                column: "LotId",
                principalTable: "Shared.Lots",
                principalColumn: "Id",
                onDelete: ReferentialAction.Restrict);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The constraint goes first because SQL Server will not drop a column that a foreign
            // key or index still uses.
            migrationBuilder.DropForeignKey(
                name: "FK_Shared.ProductionRunSupplies_Shared.Lots_LotId",
                table: "Shared.ProductionRunSupplies");

            migrationBuilder.DropIndex(
                name: "IX_Shared.ProductionRunSupplies_LotId",
                table: "Shared.ProductionRunSupplies");

            migrationBuilder.DropColumn(
                name: "LotId",
                table: "Shared.ProductionRunSupplies");
        }
    }
}
