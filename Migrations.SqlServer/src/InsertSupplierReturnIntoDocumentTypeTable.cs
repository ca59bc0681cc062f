/*
 * Adds one supplier-return row to the DocumentTypes table when this Entity Framework Core
 * migration runs against AppDbContext.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20250521093811_InsertSupplierReturnIntoDocumentTypeTable")]
    public partial class InsertSupplierReturnIntoDocumentTypeTable : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Values pair with columns by position, so both arrays must keep the same order. The
            // fixed Guid gives the row the same key in every database. The row gets code "DF",
            // operation type "outgoing" and IsDeleted false, with year-1 timestamps and null user
            // ids.
            migrationBuilder.InsertData(
                table: "DocumentTypes",
                columns: new[] { "Id", "Code", "CreatedAt", "CreatedByUserId", "Description", "IsDeleted", "OperationType", "UpdatedAt", "UpdatedByUserId" },
                values: new object[] { new Guid("e2317d70-68fd-4f8c-99bc-98e16a0fbb7c"), "DF", new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "Devolução ao Fornecedor", false, "outgoing", new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null }
            );
        }
    }
}
