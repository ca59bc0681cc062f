/*
 * Rewrites the Code and Name of a single TerminalScreens row, found by its Id, when applied, and
 * restores the earlier values when rolled back.
 */
#nullable disable

using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

namespace Migrations.SqlServer.Data.Migrations;

/// <inheritdoc />
[DbContext(typeof(AppDbContext))]
[Migration("20250506153802_RenameEggTransportTerminalScreen")]
public partial class RenameEggTransportTerminalScreen : Migration
{
    /// <inheritdoc />
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // The column names and values are matched by position, so both arrays must list Code and
        // Name in the same order.
        migrationBuilder.UpdateData("TerminalScreens", "Id", new Guid("8d83aac4-8d31-4746-b698-82b6dd770813"), ["Code", "Name"], ["eggTransport", "Transporte de Ovos"]);
    }

    /// <inheritdoc />
    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // These values must match what Up replaced, so a rollback returns the row to its prior
        // state.
        migrationBuilder.UpdateData("TerminalScreens", "Id", new Guid("8d83aac4-8d31-4746-b698-82b6dd770813"), ["Code", "Name"], ["shippingDocument", "Guia de Transporte"]);
    }
}
