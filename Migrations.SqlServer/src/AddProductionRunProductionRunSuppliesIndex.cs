/*
 * Entity Framework Core migration for AppDbContext that indexes
 * ProductionRunSupplies.ProductionRunId and makes it a cascading foreign key to ProductionRuns.Id.
 * Down undoes both steps in reverse order.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20250707165710_AddProductionRunProductionRunSuppliesIndex")]
    public partial class AddProductionRunProductionRunSuppliesIndex : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The index speeds lookups of supplies by production run and serves the foreign key's
            // joins and cascade checks.
            migrationBuilder.CreateIndex(
                name: "IX_ProductionRunSupplies_ProductionRunId",
                table: "ProductionRunSupplies",
                column: "ProductionRunId");

            // Cascade means deleting a ProductionRuns row also deletes its supply rows; adding the
            // key fails if any existing ProductionRunId has no matching run.
            migrationBuilder.AddForeignKey(
                name: "FK_ProductionRunSupplies_ProductionRuns_ProductionRunId",
                table: "ProductionRunSupplies",
                column: "ProductionRunId",
                principalTable: "ProductionRuns",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The foreign key is dropped first, mirroring Up in reverse.
            migrationBuilder.DropForeignKey(
                name: "FK_ProductionRunSupplies_ProductionRuns_ProductionRunId",
                table: "ProductionRunSupplies");

            // The index goes last, once the key that used it is gone.
            migrationBuilder.DropIndex(
                name: "IX_ProductionRunSupplies_ProductionRunId",
                table: "ProductionRunSupplies");
        }
    }
}
