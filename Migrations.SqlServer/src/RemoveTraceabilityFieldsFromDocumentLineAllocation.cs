/*
 * An EF Core migration that strips four traceability columns from the DocumentLineAllocations
 * table when applied and puts them back when rolled back. Up drops the columns; Down re-creates
 * them with the same names, and they return as empty nullable columns rather than with their old
 * contents.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations;

[DbContext(typeof(AppDbContext))]
[Migration("20250808110325_RemoveTraceabilityFieldsFromDocumentLineAllocation")]
public partial class RemoveTraceabilityFieldsFromDocumentLineAllocation : Migration
{
    /// <summary>
    /// Written as the exact inverse of Down: drops the four traceability columns that Down
    /// re-adds.
    /// </summary>
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // Dropping a column deletes its stored values, and nothing here copies them elsewhere
        // first.
        migrationBuilder.DropColumn(
            name: "EggProducerCode",
            table: "DocumentLineAllocations");

        migrationBuilder.DropColumn(
            name: "ExpirationDate",
            table: "DocumentLineAllocations");

        migrationBuilder.DropColumn(
            name: "LayDate",
            table: "DocumentLineAllocations");

        migrationBuilder.DropColumn(
            name: "ProductionDate",
            table: "DocumentLineAllocations");
    }

    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // Nullable lets existing rows accept the new column without a default value, so every row
        // reads NULL after rollback.
        migrationBuilder.AddColumn<string>(
            name: "EggProducerCode",
            table: "DocumentLineAllocations",
            type: "nvarchar(max)",
            nullable: true);

        // datetime2 is the SQL Server type the three date columns get on rollback.
        migrationBuilder.AddColumn<DateTime>(
            name: "ExpirationDate",
            table: "DocumentLineAllocations",
            type: "datetime2",
            nullable: true);

        migrationBuilder.AddColumn<DateTime>(
            name: "LayDate",
            table: "DocumentLineAllocations",
            type: "datetime2",
            nullable: true);

        migrationBuilder.AddColumn<DateTime>(
            name: "ProductionDate",
            table: "DocumentLineAllocations",
            type: "datetime2",
            nullable: true);
    }
}
