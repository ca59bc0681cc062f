/*
 * An EF Core migration whose Up step renames one existing TerminalScreens row, matched by Id, and
 * then inserts a new inactive screen with code eggsReceipt.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations;

[DbContext(typeof(AppDbContext))]
[Migration("20250416090754_InsertEggsReceiptIntoTerminalScreen")]
public partial class InsertEggsReceiptIntoTerminalScreen : Migration {
    protected override void Up(MigrationBuilder migrationBuilder) {
        // Each Guid literal is parsed at run time, so a malformed literal throws before the
        // operation is added.
        migrationBuilder.UpdateData("TerminalScreens", "Id",
            Guid.TryParse("17d7343b-9d23-4e6e-b00e-e05eaa99549c", out var id1) ? id1 : throw new Exception("inexistent tscreen for parse"), "Name", "Receção de Mercadorias");

        // Values pair with the column array by position, so both must keep the same order; both
        // timestamps are DateTime's minimum value.
        migrationBuilder.InsertData("TerminalScreens",
        ["Id", "Code", "CreatedAt", "CreatedByUserId", "IsActive", "IsDeleted", "Name", "UpdatedAt", "UpdatedByUserId"],
        [
            Guid.TryParse("2921e236-df13-4e63-8616-fa0445a7ec7e", out var id) ? id : throw new Exception("existent tscreen for parse"), "eggsReceipt", new DateTime(0001, 1, 1, 0, 0, 0, DateTimeKind.Unspecified),
            null,
            false, false, "Receção de Ovos", new DateTime(0001, 1, 1, 0, 0, 0, DateTimeKind.Unspecified), null
        ]);
    }
}
