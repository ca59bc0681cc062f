/*
 * Indexes the ProductionBatchId column of DocumentLines and DocumentLineAllocations and ties both
 * to ProductionBatches.Id with foreign keys. Up creates the indexes before the keys that use the
 * same columns.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    using Shared.Data.DbContexts;
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Infrastructure;

    [DbContext(typeof(AppDbContext))]
    [Migration("20250905150008_AddMissingProductionBatchIdIndexes")]
    /// <inheritdoc />
    public partial class AddMissingProductionBatchIdIndexes : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // SQL Server does not index foreign key columns by itself, so this index serves
            // lookups by batch.
            migrationBuilder.CreateIndex(
                name: "IX_DocumentLines_ProductionBatchId",
                table: "DocumentLines",
                column: "ProductionBatchId");

            migrationBuilder.CreateIndex(
                name: "IX_DocumentLineAllocations_ProductionBatchId",
                table: "DocumentLineAllocations",
                column: "ProductionBatchId");

            // With no onDelete given, EF Core uses NoAction, so deleting a batch that allocations
            // still reference fails. Any existing non-null value missing from ProductionBatches
            // makes this step fail.
            migrationBuilder.AddForeignKey(
                name: "FK_DocumentLineAllocations_ProductionBatches_ProductionBatchId",
                table: "DocumentLineAllocations",
                column: "ProductionBatchId",
                principalTable: "ProductionBatches",
                principalColumn: "Id");

            // Same rule for document lines.
            migrationBuilder.AddForeignKey(
                name: "FK_DocumentLines_ProductionBatches_ProductionBatchId",
                table: "DocumentLines",
                column: "ProductionBatchId",
                principalTable: "ProductionBatches",
                principalColumn: "Id");
        }
    } // End of Class
} // End of Namespace
