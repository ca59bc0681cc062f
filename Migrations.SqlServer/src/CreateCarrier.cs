/*
 * Drops the Carriers table when Entity Framework Core reverts this migration, undoing its schema
 * change.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.SqlServer.Data.Migrations;

public partial class CreateCarrier : Migration
{
    protected override void Down(MigrationBuilder migrationBuilder)
    {
        migrationBuilder.DropTable("Carriers");
    }
}
