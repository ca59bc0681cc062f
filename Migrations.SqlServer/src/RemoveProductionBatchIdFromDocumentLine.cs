/*
 * Removes the nullable link from document lines to production batches, and Down restores the
 * column, its index and its foreign key so the migration can be rolled back. Entity Framework Core
 * runs Up or Down against SQL Server and ties this migration to AppDbContext through the
 * attribute.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20250911102721_RemoveProductionBatchIdFromDocumentLine")]
    public partial class RemoveProductionBatchIdFromDocumentLine : Migration
    {
        /// <summary>
        /// Written as the exact inverse of Down: foreign key, then index, then column.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The constraint goes first because SQL Server refuses to drop a column that a foreign
            // key or index still references.
            migrationBuilder.DropForeignKey(
                name: "FK_DocumentLines_ProductionBatches_ProductionBatchId",
                table: "DocumentLines");

            migrationBuilder.DropIndex(
                name: "IX_DocumentLines_ProductionBatchId",
                table: "DocumentLines");

            migrationBuilder.DropColumn(
                name: "ProductionBatchId",
                table: "DocumentLines");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Nullable, so rows present at rollback get NULL; the values dropped by Up are not
            // brought back.
            migrationBuilder.AddColumn<Guid>(
                name: "ProductionBatchId",
                table: "DocumentLines",
                type: "uniqueidentifier",
                nullable: true);

            migrationBuilder.CreateIndex(
                name: "IX_DocumentLines_ProductionBatchId",
                table: "DocumentLines",
                column: "ProductionBatchId");

            // NoAction makes deleting a batch that lines still reference fail rather than cascade.
            migrationBuilder.AddForeignKey(
                name: "FK_DocumentLines_ProductionBatches_ProductionBatchId",
                table: "DocumentLines",
                column: "ProductionBatchId",
                principalTable: "ProductionBatches",
                principalColumn: "Id",
                onDelete: ReferentialAction.NoAction);
        }
    }
}
