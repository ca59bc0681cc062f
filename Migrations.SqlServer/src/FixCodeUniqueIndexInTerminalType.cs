/*
 * Rebuilds the unique index on TerminalTypes.Code so that only rows with IsDeleted = 0 must have
 * distinct codes, and Down restores the plain unique index over every row.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20250414125947_FixCodeUniqueIndexInTerminalType")]
    public partial class FixCodeUniqueIndexInTerminalType : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The old index is dropped first because the new one reuses its name.
            migrationBuilder.DropIndex(
                name: "IX_TerminalTypes_Code",
                table: "TerminalTypes");

            // With the filter, a deleted row coded "A" and a live row coded "A" can coexist, but
            // two live rows coded "A" cannot.
            migrationBuilder.CreateIndex(
                name: "IX_TerminalTypes_Code",
                table: "TerminalTypes",
                column: "Code",
                unique: true,
                filter: "IsDeleted = 0");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropIndex(
                name: "IX_TerminalTypes_Code",
                table: "TerminalTypes");

            // Creating this unfiltered index fails if any two rows, deleted ones included, share a
            // code.
            migrationBuilder.CreateIndex(
                name: "IX_TerminalTypes_Code",
                table: "TerminalTypes",
                column: "Code",
                unique: true);
        }
    }
}
