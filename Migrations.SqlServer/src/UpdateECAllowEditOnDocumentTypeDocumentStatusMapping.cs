/*
 * Entity Framework Core migration that sets AllowEdit to true on two rows of
 * DocumentTypeDocumentStatusMappings, each matched by its Id key. Down sets the same two rows back
 * to false. Each UpdateData call changes only the AllowEdit column of the row it matches.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20250901161431_UpdateECAllowEditOnDocumentTypeDocumentStatusMapping")]
    /// <inheritdoc />
    public partial class UpdateECAllowEditOnDocumentTypeDocumentStatusMapping : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Up and Down use the same two Id values, so Down reverts exactly the rows Up changed.
            migrationBuilder.UpdateData(
                table: "DocumentTypeDocumentStatusMappings",
                keyColumn: "Id",
                keyValue: new Guid("327ae01d-bdac-40e5-818c-03866fc9e3b8"),
                column: "AllowEdit",
                value: true);

            // This update is independent of the first, so their order does not matter.
            migrationBuilder.UpdateData(
                table: "DocumentTypeDocumentStatusMappings",
                keyColumn: "Id",
                keyValue: new Guid("8a566abc-bb9e-447b-b89f-6eb69cc0dbdc"),
                column: "AllowEdit",
                value: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down writes a fixed false rather than any earlier stored value.
            migrationBuilder.UpdateData(
                table: "DocumentTypeDocumentStatusMappings",
                keyColumn: "Id",
                keyValue: new Guid("327ae01d-bdac-40e5-818c-03866fc9e3b8"),
                column: "AllowEdit",
                value: false);

            // Reverts the second Up update for the same Id.
            migrationBuilder.UpdateData(
                table: "DocumentTypeDocumentStatusMappings",
                keyColumn: "Id",
                keyValue: new Guid("8a566abc-bb9e-447b-b89f-6eb69cc0dbdc"),
                column: "AllowEdit",
                value: false);
        }
    }
}
