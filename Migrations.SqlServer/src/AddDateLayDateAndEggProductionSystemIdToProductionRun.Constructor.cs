/*
 * Declares a public parameterless constructor for this partial migration class; its empty body
 * leaves all setup to the base Migration constructor.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    public partial class AddDateLayDateAndEggProductionSystemIdToProductionRun : Migration
    {
        public AddDateLayDateAndEggProductionSystemIdToProductionRun()
        {
        }
    }
}
