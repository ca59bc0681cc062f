/*
 * Replaces the EggTransportTerminalScreen role with the EggTransportTerminalApp role through one
 * raw SQL batch in Up. The batch creates the new role row, moves role parameters and user
 * assignments onto it, then removes the old role, all under a check that the old role exists.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Shared.Data.DbContexts;

#nullable disable
namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20250506153802_RenameEggTransportTerminalScreen")]
    public partial class RenameEggTransportTerminalScreen : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Table, column and role names are interpolated into the SQL as literals when Up runs.
            // The new role is inserted before the updates so moved rows point at an existing role,
            // and the old role is deleted last. If the old role is absent, the whole block is
            // skipped.
            migrationBuilder.Sql(sql: $"""
                IF EXISTS (SELECT 1 FROM {Tables.Role.Name} WHERE {Tables.Role.Col.Id} = '{RoleNames.EggTransportTerminalScreen}')
                BEGIN
                    INSERT INTO {Tables.Role.Name} ({Tables.Role.Col.Id}, {Tables.Role.Col.CreatedBy}, {Tables.Role.Col.UpdatedBy})
                    VALUES('{DefaultValues.Roles.Software.EggTransportTerminalApp}', 
                        '{DefaultValues.Roles.Default.CreatedBy}', '{DefaultValues.Roles.Default.UpdatedBy}')
                    ;

                    UPDATE {Tables.RoleParameter.Name} 
                    SET {Tables.RoleParameter.Col.RoleId} = '{DefaultValues.Roles.Software.EggTransportTerminalApp}'
                    WHERE {Tables.RoleParameter.Col.RoleId} = '{RoleNames.EggTransportTerminalScreen}'

                    UPDATE {Tables.UserRole.Name} 
                    SET {Tables.UserRole.Col.RoleId} = '{DefaultValues.Roles.Software.EggTransportTerminalApp}'
                    WHERE {Tables.UserRole.Col.RoleId} = '{RoleNames.EggTransportTerminalScreen}'

                    DELETE FROM {Tables.Role.Name} WHERE {Tables.Role.Col.Id} = '{RoleNames.EggTransportTerminalScreen}'
                END
                ;
            """);
        }
    }
}
