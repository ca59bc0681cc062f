/*
 * Renames the SequenceNumber column of the LotSequenceCounters table to NextNumber when applied,
 * and renames it back when rolled back.
 */
#pragma warning disable CA1814
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

namespace Migrations.SqlServer.Data.Migrations;

[DbContext(typeof(AppDbContext))]
[Migration("20250904140751_RenameSequenceNumberToNextNumberInLotSequenceCounter")]
public partial class RenameSequenceNumberToNextNumberInLotSequenceCounter : Migration
{
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // A rename keeps each row's stored counter value, which dropping and re-adding the column
        // would lose.
        migrationBuilder.RenameColumn("SequenceNumber", "LotSequenceCounters", "NextNumber");
    }

    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // Mirrors Up with the names swapped, so it expects NextNumber to exist on
        // LotSequenceCounters.
        migrationBuilder.RenameColumn("NextNumber", "LotSequenceCounters", "SequenceNumber");
    }
}
