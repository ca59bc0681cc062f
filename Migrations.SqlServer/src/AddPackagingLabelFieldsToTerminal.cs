/*
 * Extends the Terminals table with packaging-label settings: a copy count, printer and report
 * text, and an optional link from one terminal to another terminal row, backed by an index and a
 * self-referencing foreign key.
 */
#nullable disable

using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20250915111417_AddPackagingLabelFieldsToTerminal")]
    public partial class AddPackagingLabelFieldsToTerminal : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is non-nullable, so existing terminals are filled with 0 copies when the
            // column is added.
            migrationBuilder.AddColumn<int>(
                name: "PackagingLabelNumCopies",
                table: "Terminals",
                type: "int",
                nullable: false,
                defaultValue: 0);

            // Existing rows receive an empty string, because SQL Server needs a value for a
            // non-nullable column on a populated table.
            migrationBuilder.AddColumn<string>(
                name: "PackagingLabelPrinter",
                table: "Terminals",
                type: "nvarchar(max)",
                nullable: false,
                defaultValue: "");

            // Nullable, so existing terminals start with no linked printer terminal and need no
            // default.
            migrationBuilder.AddColumn<Guid>(
                name: "PackagingLabelPrinterTerminalId",
                table: "Terminals",
                type: "uniqueidentifier",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "PackagingLabelReport",
                table: "Terminals",
                type: "nvarchar(max)",
                nullable: false,
                defaultValue: "");

            // The column must already exist before it can be indexed and constrained below.
            migrationBuilder.CreateIndex(
                name: "IX_Terminals_PackagingLabelPrinterTerminalId",
                table: "Terminals",
                column: "PackagingLabelPrinterTerminalId");

            // The key points back into Terminals.Id on the same table. No onDelete is given, so
            // SQL Server blocks deleting a terminal that other rows still reference.
            migrationBuilder.AddForeignKey(
                name: "FK_Terminals_Terminals_PackagingLabelPrinterTerminalId",
                table: "Terminals",
                column: "PackagingLabelPrinterTerminalId",
                principalTable: "Terminals",
                principalColumn: "Id");
        }
    }
}
