/*
 * An Entity Framework Core migration that deactivates one screen by setting its IsActive flag to 0
 * with raw SQL; its Down step is empty, so reverting leaves the flag unchanged.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    /// <inheritdoc />
    public partial class MakePackingMaterialTransportTerminalScreenInactive : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Rows are matched by Name, so every row with that name is updated, and if none exists
            // the statement changes nothing and the migration still completes.
            migrationBuilder.Sql(
                """
                UPDATE [dbo].[Screen]
                SET [IsActive] = 0
                WHERE [Name] = 'TransportTerminalLoadPackingMaterial';
                """
                );
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }
    }
}
