/*
 * Schema migration that adds an optional link from each EggGraderProductMappings row to an
 * EggGraders row, by adding a nullable column, indexing it and adding a foreign key on it.
 */
#nullable disable

using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20250710121610_AddEggGraderIdToEggGraderProductMapping")]
    public partial class AddEggGraderIdToEggGraderProductMapping : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Being nullable, the column can be added to a table that already has rows: they get
            // null and need no grader.
            migrationBuilder.AddColumn<Guid>(
                name: "EggGraderId",
                table: "EggGraderProductMappings",
                type: "uniqueidentifier",
                nullable: true);

            // The index lets lookups by grader find mapping rows without scanning the whole table.
            migrationBuilder.CreateIndex(
                name: "IX_EggGraderProductMappings_EggGraderId",
                table: "EggGraderProductMappings",
                column: "EggGraderId");

            // With cascade, deleting a grader also deletes its mappings; rows left null are not
            // tied to any grader.
            migrationBuilder.AddForeignKey(
                name: "FK_EggGraderProductMappings_EggGraders_EggGraderId",
                table: "EggGraderProductMappings",
                column: "EggGraderId",
                principalTable: "EggGraders",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);
        }
    }
}
