/*
 * An Entity Framework Core migration for AppDbContext that renames one column of the DocumentTypes
 * table: Up renames OperationType to OperationTypeCode, and Down renames it back.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore;
using Shared.Data.DbContexts;


#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20250616171500_RenameOperationTypeToOperationTypeCodeInDocumentType")]
    public partial class RenameOperationTypeToOperationTypeCodeInDocumentType : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // A rename keeps the column's existing values, unlike dropping the column and adding a
            // new one.
            migrationBuilder.RenameColumn(
                name: "OperationType",
                table: "DocumentTypes",
                newName: "OperationTypeCode");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The old and new names are swapped from Up, so rolling back restores the name
            // OperationType.
            migrationBuilder.RenameColumn(
                name: "OperationTypeCode",
                table: "DocumentTypes",
                newName: "OperationType");
        }
    }
}
