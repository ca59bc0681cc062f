/*
 * Declares an EF Core migration for AppDbContext, found by the migrations tooling through its
 * attributes and ordered by their identifier.
 */
namespace Migrations.SqlServer.Data.Migrations
{
    using Microsoft.EntityFrameworkCore.Migrations;

    using Shared.Data.DbContexts;
    using Microsoft.EntityFrameworkCore.Infrastructure;

    [DbContext(typeof(AppDbContext))]
    [Migration("20250722150318_InsertStoppedProductionRunStatus")]
    public partial class InsertStoppedProductionRunStatus : Migration
    {
        /// <summary>
        /// EF Core creates migrations through a parameterless constructor.
        /// </summary>
        public InsertStoppedProductionRunStatus()
        {
        }
    }
}
