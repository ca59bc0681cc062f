/*
 * Adds an optional link from each egg grader row to a row in Locations in SQL Server. It adds a
 * nullable GUID column, indexes it, then constrains it with a foreign key to Locations.Id, in that
 * order.
 */
#nullable disable

using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace Migrations.SqlServer.Data.Migrations;

[DbContext(typeof(AppDbContext))]
[Migration("20251006154001_AddVirtualLocationIdToEggGrader")]
public partial class AddVirtualLocationIdToEggGrader : Migration
{
    /// <inheritdoc />
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // The column is nullable, so existing EggGraders rows stay valid with no value and no
        // default is needed.
        migrationBuilder.AddColumn<Guid>(
            name: "VirtualLocationId",
            table: "EggGraders",
            type: "uniqueidentifier",
            nullable: true);

        // The index makes lookups and joins on the new column faster.
        migrationBuilder.CreateIndex(
            name: "IX_EggGraders_VirtualLocationId",
            table: "EggGraders",
            column: "VirtualLocationId");

        // Null values pass this constraint, but any non-null value must match an existing
        // Locations.Id.
        migrationBuilder.AddForeignKey(
            name: "FK_EggGraders_Locations_VirtualLocationId",
            table: "EggGraders",
            column: "VirtualLocationId",
            principalTable: "Locations",
            principalColumn: "Id");
    }
}
