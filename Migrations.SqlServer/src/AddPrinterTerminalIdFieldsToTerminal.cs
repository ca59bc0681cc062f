/*
 * Extends the Terminals table with two optional links from each terminal to other rows of the same
 * table, one for documents and one for labels, each backed by an index and a foreign key. Up adds
 * the columns first, then the indexes, then the constraints, so each later step finds the columns
 * it needs.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations;

[DbContext(typeof(AppDbContext))]
[Migration("20250409103452_AddPrinterTerminalIdFieldsToTerminal")]
public partial class AddPrinterTerminalIdFieldsToTerminal : Migration
{
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // Both columns are nullable, so existing terminal rows stay valid with no reference set.
        migrationBuilder.AddColumn<Guid>(
            name: "DocumentPrinterTerminalId",
            table: "Terminals",
            type: "uniqueidentifier",
            nullable: true);

        migrationBuilder.AddColumn<Guid>(
            name: "LabelPrinterTerminalId",
            table: "Terminals",
            type: "uniqueidentifier",
            nullable: true);

        // These indexes speed up finding every terminal whose column points at a given terminal.
        migrationBuilder.CreateIndex(
            name: "IX_Terminals_DocumentPrinterTerminalId",
            table: "Terminals",
            column: "DocumentPrinterTerminalId");

        migrationBuilder.CreateIndex(
            name: "IX_Terminals_LabelPrinterTerminalId",
            table: "Terminals",
            column: "LabelPrinterTerminalId");

        // The principal is Terminals.Id in the same table, so a value here must be null or an
        // existing terminal's Id, which may be the row's own.
        migrationBuilder.AddForeignKey(
            name: "FK_Terminals_Terminals_DocumentPrinterTerminalId",
            table: "Terminals",
            column: "DocumentPrinterTerminalId",
            principalTable: "Terminals",
            principalColumn: "Id");

        migrationBuilder.AddForeignKey(
            name: "FK_Terminals_Terminals_LabelPrinterTerminalId",
            table: "Terminals",
            column: "LabelPrinterTerminalId",
            principalTable: "Terminals",
            principalColumn: "Id");
    }
}
