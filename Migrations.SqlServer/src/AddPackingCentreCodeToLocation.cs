/*
 * Applies a schema and data change through EF Core migrations on SQL Server, bound to
 * AppDbContext: it adds a required text column to Locations, then renames one seeded LocationTypes
 * row by its key.
 */
#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

namespace Migrations.SqlServer.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20250711163643_AddPackingCentreCodeToLocation")]
    public partial class AddPackingCentreCodeToLocation : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The empty-string default lets existing Locations rows take a value, so a
            // non-nullable column can be added to a populated table.
            migrationBuilder.AddColumn<string>(
                name: "PackingCentreCode",
                table: "Locations",
                type: "nvarchar(max)",
                nullable: false,
                defaultValue: "");

            // The row is matched only by its fixed Id Guid, so the seeded key must match exactly
            // for the rename to reach it.
            migrationBuilder.UpdateData(
                table: "LocationTypes",
                keyColumn: "Id",
                keyValue: new Guid("1ffe4ebb-001e-4f62-84ae-466665ff6620"),
                column: "Name",
                value: "Centro de Classificação");
        }
    }
}
