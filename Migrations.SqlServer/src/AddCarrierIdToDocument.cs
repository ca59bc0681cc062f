/*
 * Adds an optional CarrierId column to Documents, indexes it, and ties it to Carriers by Id.
 */
namespace Migrations.SqlServer.Data.Migrations;

using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

[DbContext(typeof(AppDbContext))]
[Migration("20251008140813_AddCarrierIdToDocument")]
public partial class AddCarrierIdToDocument : Migration
{
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // The column is nullable, so existing document rows get NULL and need no default value.
        migrationBuilder.AddColumn<Guid>(
            name: "CarrierId",
            table: "Documents",
            type: "uniqueidentifier",
            nullable: true);

        migrationBuilder.CreateIndex(
            name: "IX_Documents_CarrierId",
            table: "Documents",
            column: "CarrierId");

        // This runs after AddColumn because the constraint needs the column to exist; NULL values
        // are not checked against Carriers.
        migrationBuilder.AddForeignKey(
            name: "FK_Documents_Carriers_CarrierId",
            table: "Documents",
            column: "CarrierId",
            principalTable: "Carriers",
            principalColumn: "Id");
    }
}
