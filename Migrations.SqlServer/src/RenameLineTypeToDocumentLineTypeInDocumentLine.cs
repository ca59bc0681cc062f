/*
 * Renames the LineType column of the DocumentLines table to DocumentLineType through an EF Core
 * migration bound to AppDbContext. Up applies the rename and Down reverses it, so the schema can
 * move either way between the two names.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20250801170455_RenameLineTypeToDocumentLineTypeInDocumentLine")]
    public partial class RenameLineTypeToDocumentLineTypeInDocumentLine : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // A rename keeps the column's existing values in place, unlike dropping and re-adding
            // the column, which would lose them.
            migrationBuilder.RenameColumn(
                name: "LineType",
                table: "DocumentLines",
                newName: "DocumentLineType");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // This mirrors Up with the names swapped, so rolling back restores the LineType name
            // and keeps the stored data.
            migrationBuilder.RenameColumn(
                name: "DocumentLineType",
                table: "DocumentLines",
                newName: "LineType");
        }
    }
}
