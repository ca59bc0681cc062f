/*
 * Renames the Terminals table's four label columns and the index on the printer terminal column to
 * carry a "PalletLabel" prefix, and Down reverses every rename. The self-referencing foreign key
 * on the printer terminal column is dropped before the renames and recreated after them, so the
 * constraint name always matches the column it covers. The attributes bind this migration to
 * AppDbContext and give it the identifier that Entity Framework Core uses to order it among other
 * migrations.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

namespace Migrations.SqlServer.Data.Migrations {

  [DbContext(typeof(AppDbContext))]
  [Migration("20250915105048_RenameLabelFieldsToPalletLabelFieldsInTerminal")]
  public partial class RenameLabelFieldsToPalletLabelFieldsInTerminal : Migration
  {
    protected override void Up(MigrationBuilder migrationBuilder)
    {
      // Dropped first because the constraint name embeds the old column name; re-adding it after
      // the renames yields a name that matches the new column.
      migrationBuilder.DropForeignKey(
         name: "FK_Terminals_Terminals_LabelPrinterTerminalId",
         table: "Terminals");

      migrationBuilder.RenameColumn(
          name: "LabelReport",
          table: "Terminals",
          newName: "PalletLabelReport");

      migrationBuilder.RenameColumn(
          name: "LabelPrinterTerminalId",
          table: "Terminals",
          newName: "PalletLabelPrinterTerminalId");

      migrationBuilder.RenameColumn(
          name: "LabelPrinter",
          table: "Terminals",
          newName: "PalletLabelPrinter");

      migrationBuilder.RenameColumn(
          name: "LabelNumCopies",
          table: "Terminals",
          newName: "PalletLabelNumCopies");

      // Renaming rather than recreating keeps the existing index and its contents.
      migrationBuilder.RenameIndex(
          name: "IX_Terminals_LabelPrinterTerminalId",
          table: "Terminals",
          newName: "IX_Terminals_PalletLabelPrinterTerminalId");

      // Points Terminals back at its own Id; NoAction means deleting a terminal that others
      // reference as printer is not cascaded to them.
      migrationBuilder.AddForeignKey(
         name: "FK_Terminals_Terminals_PalletLabelPrinterTerminalId",
         table: "Terminals",
         column: "PalletLabelPrinterTerminalId",
         principalTable: "Terminals",
         principalColumn: "Id",
         onDelete: ReferentialAction.NoAction);
    }

    /// <summary>
    /// Mirrors Up step for step with the names swapped, so any change to Up needs the matching
    /// change here.
    /// </summary>
    protected override void Down(MigrationBuilder migrationBuilder)
    {

      migrationBuilder.DropForeignKey(
         name: "FK_Terminals_Terminals_PalletLabelPrinterTerminalId",
         table: "Terminals");

      migrationBuilder.RenameColumn(
          name: "PalletLabelReport",
          table: "Terminals",
          newName: "LabelReport");

      migrationBuilder.RenameColumn(
          name: "PalletLabelPrinterTerminalId",
          table: "Terminals",
          newName: "LabelPrinterTerminalId");

      migrationBuilder.RenameColumn(
          name: "PalletLabelPrinter",
          table: "Terminals",
          newName: "LabelPrinter");

      migrationBuilder.RenameColumn(
          name: "PalletLabelNumCopies",
          table: "Terminals",
          newName: "LabelNumCopies");

      migrationBuilder.RenameIndex(
          name: "IX_Terminals_PalletLabelPrinterTerminalId",
          table: "Terminals",
          newName: "IX_Terminals_LabelPrinterTerminalId");

      // Restores the original constraint name on the restored column.
      migrationBuilder.AddForeignKey(
         name: "FK_Terminals_Terminals_LabelPrinterTerminalId",
         table: "Terminals",
         column: "LabelPrinterTerminalId",
         principalTable: "Terminals",
         principalColumn: "Id",
         onDelete: ReferentialAction.NoAction);
    }
  }
}
