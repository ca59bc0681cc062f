/*
 * Entity Framework Core migration that changes seed data in the TerminalScreens table: it marks
 * one existing screen active and then adds a new active production confirmation screen.
 */
using Shared.Data.DbContexts;

#nullable disable

using System;

using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.SqlServer.Data.Migrations;

[DbContext(typeof(AppDbContext))]
[Migration("20250828132028_InsertProductionConfirmationIntoTerminalScreen")]
public partial class InsertProductionConfirmationIntoTerminalScreen : Migration
{
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // Issues an UPDATE matched on Id, setting IsActive to true only for the screen with this
        // fixed Guid.
        migrationBuilder.UpdateData(
            table: "TerminalScreens",
            keyColumn: "Id",
            keyValue: new Guid("50e3dfea-b4c4-4480-a2ff-922a7cb7081d"),
            columns:
            [
                "IsActive"
            ],
            values:
            [
                true
            ]
        );

        // Adds the row with a fixed Id; its CreatedAt and UpdatedAt are DateTime's minimum value
        // (year 1) and both user ids are null, so no creating or updating user is recorded.
        migrationBuilder.InsertData(
            table: "TerminalScreens",
            columns:
            [
                "Id",
                "Code",
                "CreatedAt",
                "CreatedByUserId",
                "IsActive",
                "IsDeleted",
                "Name",
                "UpdatedAt",
                "UpdatedByUserId"
            ],
            values:
            [
                new Guid("fe306012-55e3-4aa2-85d6-9a72201883dc"),
                "productionConfirmation",
                new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                null,
                true,
                false,
                "Produção - Confirmação",
                new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                null
            ]
        );
    }
}
