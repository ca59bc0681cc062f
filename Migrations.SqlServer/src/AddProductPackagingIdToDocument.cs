/*
 * Adds an optional link from each Documents row to a ProductPackagings row on SQL Server: it
 * creates the column, indexes it, then adds the foreign key. Each step needs the column from the
 * first.
 */
#nullable disable

using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data;
using Shared.Data.DbContexts;

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace Migrations.SqlServer.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20250729153626_AddProductPackagingIdToDocument")]
    public partial class AddProductPackagingIdToDocument : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing Documents rows stay valid with no packaging set. The Guid maps
            // to SQL Server's uniqueidentifier type.
            migrationBuilder.AddColumn<Guid>(
                name: "ProductPackagingId",
                table: "Documents",
                type: "uniqueidentifier",
                nullable: true);

            // Non-unique index, so many documents may share one packaging. It speeds filtering and
            // joins on the new column.
            migrationBuilder.CreateIndex(
                name: "IX_Documents_ProductPackagingId",
                table: "Documents",
                column: "ProductPackagingId");

            // NoAction makes SQL Server reject deleting or re-keying a referenced
            // ProductPackagings row, rather than cascading or nulling the documents.
            migrationBuilder.AddForeignKey(
                name: "FK_Documents_ProductPackagings_ProductPackagingId",
                table: "Documents",
                column: "ProductPackagingId",
                principalTable: "ProductPackagings",
                principalColumn: "Id",
                onDelete: ReferentialAction.NoAction,
                onUpdate: ReferentialAction.NoAction);
        }
    }
}
