/*
 * Adds two required integer copy-count columns, DocumentNumCopies and LabelNumCopies, to the
 * Terminals table for the AppDbContext schema.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20250411164514_AddNumCopiesToTerminal")]
    public partial class AddNumCopiesToTerminal : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The default of 0 fills existing rows, so a NOT NULL column can be added to a table
            // that already holds terminals.
            migrationBuilder.AddColumn<int>(
                name: "DocumentNumCopies",
                table: "Terminals",
                type: "int",
                nullable: false,
                defaultValue: 0);

            // Also defaults to 0 for existing rows.
            migrationBuilder.AddColumn<int>(
                name: "LabelNumCopies",
                table: "Terminals",
                type: "int",
                nullable: false,
                defaultValue: 0);
        }
    }
}
