/*
 * Renames the ReceivesEggs column of the Locations table to CanReceiveEggs in the AppDbContext
 * schema, and Down renames it back when the migration is rolled back.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20250729163312_RenameReceivesEggsToCanReceiveEggsInDocument")]
    public partial class RenameReceivesEggsToCanReceiveEggsInDocument : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Renaming in place keeps the values already stored in the column, which a
            // drop-and-add would lose.
            migrationBuilder.RenameColumn(
                name: "ReceivesEggs",
                table: "Locations",
                newName: "CanReceiveEggs");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Mirrors Up with the two names swapped, so any change to either name must be made in
            // both methods.
            migrationBuilder.RenameColumn(
                name: "CanReceiveEggs",
                table: "Locations",
                newName: "ReceivesEggs");
        }
    }
}
