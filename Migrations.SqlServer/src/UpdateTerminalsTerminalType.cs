/*
 * An EF Core migration for AppDbContext whose Up sets TerminalTypeId on every Terminals row to one
 * fixed GUID; Down is empty, so rolling back keeps the updated values.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20250404150350_UpdateTerminalsTerminalType")]
    public partial class UpdateTerminalsTerminalType : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // With no WHERE clause, this overwrites each existing row's type, including ones
            // already set differently.
            migrationBuilder.Sql("UPDATE Terminals SET TerminalTypeId = '310D05B5-0217-45F5-BE41-1AD235537EA1'");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }
    }
}
