/*
 * Reverts the production-batch schema change by removing the Lots foreign key, the
 * ProductionBatches table, the Lots index and the ProductionBatchId column from four tables.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    /// <inheritdoc />
    public partial class CreateProductionBatch : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The constraint is dropped first because SQL Server refuses to drop a table that a
            // foreign key still references.
            migrationBuilder.DropForeignKey(
                name: "FK_Lots_ProductionBatches_ProductionBatchId",
                table: "Lots");

            migrationBuilder.DropTable(
                name: "ProductionBatches");

            // The index is removed before the Lots column it covers is dropped, which SQL Server
            // would otherwise reject.
            migrationBuilder.DropIndex(
                name: "IX_Lots_ProductionBatchId",
                table: "Lots");

            migrationBuilder.DropColumn(
                name: "ProductionBatchId",
                table: "ProductionRunProducts");

            migrationBuilder.DropColumn(
                name: "ProductionBatchId",
                table: "Lots");

            migrationBuilder.DropColumn(
                name: "ProductionBatchId",
                table: "DocumentLines");

            migrationBuilder.DropColumn(
                name: "ProductionBatchId",
                table: "DocumentLineAllocations");
        }
    }
}
