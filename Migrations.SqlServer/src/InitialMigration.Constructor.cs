/*
 * Gives this partial migration class an explicit, empty, public parameterless constructor.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable
namespace Migrations.SqlServer.Data.Migrations
{
    public partial class InitialMigration : Migration
    {
        public InitialMigration()
        {
        }
    }
}
