/*
 * An Entity Framework Core migration that flips the IsActive flag on one TerminalScreens row,
 * found by its fixed Id: Up sets it to false and Down sets it back to true.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20250527091342_MakePackingMaterialTransportTerminalScreenInactive")]
    public partial class MakePackingMaterialTransportTerminalScreenInactive : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Emits one UPDATE on the row whose Id equals this Guid; if no row has that key,
            // nothing changes and no error is raised.
            migrationBuilder.UpdateData(
                table: "TerminalScreens",
                keyColumn: "Id",
                keyValue: new Guid("56c11c77-bb1d-4123-b881-cb1e1f2fb8bf"),
                column: "IsActive",
                value: false);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Writes true whatever value the flag held before Up ran, so rolling back always
            // leaves this screen active.
            migrationBuilder.UpdateData(
                table: "TerminalScreens",
                keyColumn: "Id",
                keyValue: new Guid("56c11c77-bb1d-4123-b881-cb1e1f2fb8bf"),
                column: "IsActive",
                value: true);
        }
    }
}
