/*
 * Adds a non-nullable AffectsStock bit column to the DocumentTypes table in an EF Core migration
 * bound to AppDbContext, then sets that flag on specific existing rows matched by their Id key.
 * The column is created first with a false default, so the row updates that follow either switch a
 * row to true or restate false.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Shared.Data.DbContexts;
#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20250526110712_AddAffectsStockToDocumentType")]
    public partial class AddAffectsStockToDocumentType : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // This must run before the UpdateData calls, since they write to this column. The
            // false default lets a non-nullable column be added to a table that already holds
            // rows, and each of those rows starts as false.
            migrationBuilder.AddColumn<bool>(
                name: "AffectsStock",
                table: "DocumentTypes",
                type: "bit",
                nullable: false,
                defaultValue: false);

            // Mevcut belge türleri için varsayılan değerleri güncelle
            migrationBuilder.UpdateData("DocumentTypes", "Id", new Guid("36ee2dce-beb4-434a-89d7-921cadf8aed2"), "AffectsStock", true);
            // Setting false matches the column default, so this update and the similar one below
            // only state the value explicitly. Any DocumentTypes row whose Id is not listed here
            // keeps false.
            migrationBuilder.UpdateData("DocumentTypes", "Id", new Guid("4764d6a9-0999-444c-848a-c75010728f35"), "AffectsStock", false);
            migrationBuilder.UpdateData("DocumentTypes", "Id", new Guid("494c21e5-a289-430d-9c6b-cc152906fe3d"), "AffectsStock", true);
            migrationBuilder.UpdateData("DocumentTypes", "Id", new Guid("5b6c87dd-55c7-49f3-a0ce-b2131d09a190"), "AffectsStock", true);
            migrationBuilder.UpdateData("DocumentTypes", "Id", new Guid("6d064491-dd82-4862-9c67-f84323ae71ee"), "AffectsStock", true);
            migrationBuilder.UpdateData("DocumentTypes", "Id", new Guid("705915e7-5ee3-485d-9efb-f2856df97ce8"), "AffectsStock", true);
            migrationBuilder.UpdateData("DocumentTypes", "Id", new Guid("9a8d35a9-db03-4725-9e34-f01ff85d696d"), "AffectsStock", true);
            migrationBuilder.UpdateData("DocumentTypes", "Id", new Guid("a1bfca22-4622-489a-8cd7-af398c983009"), "AffectsStock", false);
            migrationBuilder.UpdateData("DocumentTypes", "Id", new Guid("e2317d70-68fd-4f8c-99bc-98e16a0fbb7c"), "AffectsStock", true);
            migrationBuilder.UpdateData("DocumentTypes", "Id", new Guid("e5a5d53f-970e-409c-acfc-e72876b2bf35"), "AffectsStock", true);
            migrationBuilder.UpdateData("DocumentTypes", "Id", new Guid("fde930e4-bcf3-4fc7-a366-103db4b4b355"), "AffectsStock", true);
        }
    }
}
