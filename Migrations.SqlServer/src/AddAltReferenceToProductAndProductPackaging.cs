/*
 * Adds a required AltReference text column to both the Products and ProductPackagings tables, as a
 * migration tied to AppDbContext.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20251007084641_AddAltReferenceToProductAndProductPackaging")]
    public partial class AddAltReferenceToProductAndProductPackaging : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is non-nullable, so existing Products rows get the given defaultValue and
            // the column can be added to a table that already holds data.
            migrationBuilder.AddColumn<string>(
                name: "AltReference",
                table: "Products",
                type: "nvarchar(max)",
                nullable: false,
                defaultValue: "");

            // Uses the same definition as the Products column, so AltReference has the same
            // nvarchar(max), non-null shape in both tables.
            migrationBuilder.AddColumn<string>(
                name: "AltReference",
                table: "ProductPackagings",
                type: "nvarchar(max)",
                nullable: false,
                defaultValue: "");
        }
    }
}
