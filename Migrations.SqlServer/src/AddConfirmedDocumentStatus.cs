/*
 * Seeds a "confirmed" document status and maps it to one document type with SortOrder 3. Up
 * inserts the status, raises the SortOrder of two existing mapping rows by one, then adds the new
 * mapping. Down undoes this in reverse dependency order: it removes the mapping, then the status,
 * then restores the two old SortOrder values.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace Migrations.SqlServer.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20250616151716_AddConfirmedDocumentStatus")]
    public partial class AddConfirmedDocumentStatus : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The status row is inserted first because the mapping added below refers to this Id
            // through DocumentStatusId. Its timestamps are DateTime's minimum value and its user
            // ids are null, matching the other seeded columns.
            migrationBuilder.InsertData(
                table: "DocumentStatuses",
                columns: new[] { "Id", "Code", "CreatedAt", "CreatedByUserId", "Description", "IsDeleted", "UpdatedAt", "UpdatedByUserId" },
                values: new object[] { new Guid("ba9abdb2-f8fb-48b9-85d6-8df26a3c8d24"), "confirmed", new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "Confirmado", false, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null });

            // Down sets these two rows back to 3 and 4, so Up moves them from 3→4 and 4→5. This
            // leaves SortOrder 3 open for the new mapping.
            migrationBuilder.UpdateData(
                table: "DocumentTypeDocumentStatusMappings",
                keyColumn: "Id",
                keyValue: new Guid("327ae01d-bdac-40e5-818c-03866fc9e3b8"),
                column: "SortOrder",
                value: 4);

            migrationBuilder.UpdateData(
                table: "DocumentTypeDocumentStatusMappings",
                keyColumn: "Id",
                keyValue: new Guid("8646ed3a-0c23-4859-a223-118caee8f12f"),
                column: "SortOrder",
                value: 5);

            // The new mapping moves stock in and out but no incoming or outgoing flow. It is
            // neither initial nor final, can be selected and canceled, and does not allow editing.
            migrationBuilder.InsertData(
                table: "DocumentTypeDocumentStatusMappings",
                columns: new[] { "Id", "AllowEdit", "CanBeCanceled", "CanBeSelected", "CreatedAt", "CreatedByUserId", "DocumentStatusId", "DocumentTypeId", "IsDeleted", "IsFinal", "IsInitial", "MovesIncoming", "MovesOutgoing", "MovesStockIn", "MovesStockOut", "SortOrder", "UpdatedAt", "UpdatedByUserId" },
                values: new object[] { new Guid("8a566abc-bb9e-447b-b89f-6eb69cc0dbdc"), false, true, true, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, new Guid("ba9abdb2-f8fb-48b9-85d6-8df26a3c8d24"), new Guid("a1bfca22-4622-489a-8cd7-af398c983009"), false, false, false, false, false, true, true, 3, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The mapping is removed before the status because it still refers to the status Id.
            migrationBuilder.DeleteData(
                table: "DocumentTypeDocumentStatusMappings",
                keyColumn: "Id",
                keyValue: new Guid("8a566abc-bb9e-447b-b89f-6eb69cc0dbdc"));

            migrationBuilder.DeleteData(
                table: "DocumentStatuses",
                keyColumn: "Id",
                keyValue: new Guid("ba9abdb2-f8fb-48b9-85d6-8df26a3c8d24"));

            // With the mapping gone, these rows return from 4 and 5 to their earlier values, 3 and
            // 4.
            migrationBuilder.UpdateData(
                table: "DocumentTypeDocumentStatusMappings",
                keyColumn: "Id",
                keyValue: new Guid("327ae01d-bdac-40e5-818c-03866fc9e3b8"),
                column: "SortOrder",
                value: 3);

            migrationBuilder.UpdateData(
                table: "DocumentTypeDocumentStatusMappings",
                keyColumn: "Id",
                keyValue: new Guid("8646ed3a-0c23-4859-a223-118caee8f12f"),
                column: "SortOrder",
                value: 4);
        }
    }
}
