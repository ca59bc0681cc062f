/*
 * Schema migration for the EF Core app context that links each document row to an optional egg
 * grader: it adds a nullable column to Documents, indexes it, and then constrains it to
 * EggGraders.Id. The steps run in this order because the index and the foreign key both need the
 * column to exist first.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace Migrations.SqlServer.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20250910092557_AddEggGraderIdToDocument")]
    public partial class AddEggGraderIdToDocument : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing documents stay valid and hold NULL until a grader is assigned.
            migrationBuilder.AddColumn<Guid>(
                name: "EggGraderId",
                table: "Documents",
                type: "uniqueidentifier",
                nullable: true);

            // Indexes the new column so lookups and joins by grader avoid scanning Documents.
            migrationBuilder.CreateIndex(
                name: "IX_Documents_EggGraderId",
                table: "Documents",
                column: "EggGraderId");

            // Any non-null EggGraderId must match an existing EggGraders.Id.
            migrationBuilder.AddForeignKey(
                name: "FK_Documents_EggGraders_EggGraderId",
                table: "Documents",
                column: "EggGraderId",
                principalTable: "EggGraders",
                principalColumn: "Id");
        }
    }
}
