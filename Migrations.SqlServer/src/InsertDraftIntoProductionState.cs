/*
 * An Entity Framework Core migration whose Up step seeds a single row into the ProductionStates
 * table: a state with the code "draft", a grey hex color, the display name "Rascunho" and a fixed
 * Guid as its key.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(Shared.Data.DbContexts.AppDbContext))]
    [Migration("20250730165319_InsertDraftIntoProductionState")]
    public partial class InsertDraftIntoProductionState : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Values bind to the columns by position, so both arrays must stay in the same order.
            // Both timestamps are DateTime's year-1 minimum, both user ids are null, and IsDeleted
            // is false, so the row starts active.
            migrationBuilder.InsertData(
                table: "ProductionStates",
                columns: ["Id", "Code", "Color", "CreatedAt", "CreatedByUserId", "IsDeleted", "Name", "UpdatedAt", "UpdatedByUserId"],
                values: new object[] {
                    Guid.Parse("8c5f1415-fd8c-41bf-afb4-01ab19cd724b"),
                    "draft",
                    "#A0AEC0",
                    new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                    null,
                    false,
                    "Rascunho",
                    new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified),
                    null,
                }
            );
        }
    }
}
