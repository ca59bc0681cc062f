/*
 * Entity Framework Core migration that renames the AlowEdit column of
 * DocumentTypeDocumentStatusMappings to AllowEdit, with Down renaming it back.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20250401101236_RenameAlowEditToAllowEditInDocumentTypeDocumentStatusMapping")]
    public partial class RenameAlowEditToAllowEditInDocumentTypeDocumentStatusMapping : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Renaming in place keeps the existing values, unlike a drop and re-add.
            migrationBuilder.RenameColumn(
                name: "AlowEdit",
                table: "DocumentTypeDocumentStatusMappings",
                newName: "AllowEdit");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The old name must match exactly so that rolling back restores the earlier schema.
            migrationBuilder.RenameColumn(
                name: "AllowEdit",
                table: "DocumentTypeDocumentStatusMappings",
                newName: "AlowEdit");
        }
    }
}
