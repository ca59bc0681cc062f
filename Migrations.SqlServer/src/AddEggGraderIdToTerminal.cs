/*
 * Links each terminal row optionally to an egg grader by adding a column to Terminals, indexing
 * it, then constraining it with a foreign key to EggGraders.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20250707110323_AddEggGraderIdToTerminal")]
    /// <inheritdoc />
    public partial class AddEggGraderIdToTerminal : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so rows already in Terminals get NULL and still satisfy the foreign key
            // added below. The column must exist before that key and the index refer to it.
            migrationBuilder.AddColumn<Guid>(
                name: "EggGraderId",
                table: "Terminals",
                type: "uniqueidentifier",
                nullable: true);

            migrationBuilder.CreateIndex(
                name: "IX_Terminals_EggGraderId",
                table: "Terminals",
                column: "EggGraderId");

            // No onDelete is given, so SQL Server refuses to delete an EggGraders row that a
            // terminal still references.
            migrationBuilder.AddForeignKey(
                name: "FK_Terminals_EggGraders_EggGraderId",
                table: "Terminals",
                column: "EggGraderId",
                principalTable: "EggGraders",
                principalColumn: "Id");
        }
    }
}
