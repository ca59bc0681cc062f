/*
 * An Entity Framework Core migration for AppDbContext that sets the status of all stored
 * production run supplies to one value and undoes nothing on rollback.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20250717154742_UpdateProductionRunSupplyStatusIdInProductionRunSupply")]
    public partial class UpdateProductionRunSupplyStatusIdInProductionRunSupply : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // With no WHERE clause, every ProductionRunSupplies row gets this status id, whatever
            // it held before.
            migrationBuilder.Sql(@"
                UPDATE ProductionRunSupplies
                SET ProductionRunSupplyStatusId = '43695911-35EC-497D-9BFE-2089BF768AE6'
            ");
        }

        /// <summary>
        /// Left empty, so rolling back keeps the overwritten status ids.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }
    }
}
