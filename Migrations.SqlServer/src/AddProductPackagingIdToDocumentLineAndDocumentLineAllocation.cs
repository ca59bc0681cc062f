/*
 * Adds a nullable ProductPackagingId column to both DocumentLines and DocumentLineAllocations,
 * indexes each one, and ties each to ProductPackagings.Id with a foreign key.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Shared.Data.DbContexts;

namespace Migrations.SqlServer.Data.Migrations;

[DbContext(typeof(AppDbContext))]
[Migration("20250711115551_AddProductPackagingIdToDocumentLineAndDocumentLineAllocation")]
public partial class AddProductPackagingIdToDocumentLineAndDocumentLineAllocation : Migration
{
    /// <summary>
    /// The steps run in order because the indexes and foreign keys refer to columns that must
    /// already exist.
    /// </summary>
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // Nullable, so existing rows get NULL with no default value, and the foreign key does not
        // check NULL values.
        migrationBuilder.AddColumn<Guid>(
            name: "ProductPackagingId",
            table: "DocumentLines",
            type: "uniqueidentifier",
            nullable: true);

        migrationBuilder.AddColumn<Guid>(
            name: "ProductPackagingId",
            table: "DocumentLineAllocations",
            type: "uniqueidentifier",
            nullable: true);

        // The indexes keep lookups by packaging from scanning whole tables, including the
        // reference check SQL Server runs when a ProductPackagings row is deleted.
        migrationBuilder.CreateIndex(
            name: "IX_DocumentLines_ProductPackagingId",
            table: "DocumentLines",
            column: "ProductPackagingId");

        migrationBuilder.CreateIndex(
            name: "IX_DocumentLineAllocations_ProductPackagingId",
            table: "DocumentLineAllocations",
            column: "ProductPackagingId");

        // NoAction makes deleting a ProductPackagings row that is still referenced fail, instead
        // of cascading the delete or setting the column to NULL.
        migrationBuilder.AddForeignKey(
            name: "FK_DocumentLineAllocations_ProductPackagings_ProductPackagingId",
            table: "DocumentLineAllocations",
            column: "ProductPackagingId",
            principalTable: "ProductPackagings",
            principalColumn: "Id",
            onDelete: ReferentialAction.NoAction);

        migrationBuilder.AddForeignKey(
            name: "FK_DocumentLines_ProductPackagings_ProductPackagingId",
            table: "DocumentLines",
            column: "ProductPackagingId",
            principalTable: "ProductPackagings",
            principalColumn: "Id",
            onDelete: ReferentialAction.NoAction);
    }
}
