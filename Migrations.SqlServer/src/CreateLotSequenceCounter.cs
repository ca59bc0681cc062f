/*
 * Declares an Entity Framework Core migration bound to AppDbContext; the timestamped identifier in
 * its Migration attribute orders it among migrations.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20250829153851_CreateLotSequenceCounter")]
    public partial class CreateLotSequenceCounter : Migration
    {
        /// <summary>
        /// Parameterless, so EF Core can instantiate the migration by reflection.
        /// </summary>
        public CreateLotSequenceCounter()
        {
        }
    }
}
