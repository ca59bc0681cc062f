/*
 * Adds one fixed row to the ProductionStates table when the migration is applied: a state with
 * code "stopped", a grey hex colour and the display name "Parado". The row carries a hard-coded
 * Guid Id, and its audit columns hold placeholder values rather than a real creation time or user.
 * AppDbContext is the context this migration is bound to.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20250717121512_InsertStoppedProductionState")]
    public partial class InsertStoppedProductionState : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The nine column names line up by position with the nine values. Both timestamps
            // equal DateTime.MinValue (year 1, January 1, midnight, unspecified kind), and both
            // user ids are null.
            migrationBuilder.InsertData(
                table: "ProductionStates",
                columns: new[] {
                    "Id",
                    "Code",
                    "Color",
                    "CreatedAt",
                    "CreatedByUserId",
                    "IsDeleted",
                    "Name",
                    "UpdatedAt",
                    "UpdatedByUserId"
                },
                values: new object[] {
                    new Guid("8536e131-0c24-40bd-84a4-2e6fd70246bc"),
                    "stopped",
                    "#6C757D",
                    new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                    null,
                    false,
                    "Parado",
                    new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                    null
                }
            );
        }
    }
}
