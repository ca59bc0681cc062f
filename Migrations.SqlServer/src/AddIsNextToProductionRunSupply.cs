/*
 * Declares an Entity Framework Core migration bound to AppDbContext; its Migration attribute id is
 * what tooling uses to order and record it.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20250826163606_AddIsNextToProductionRunSupply")]
    public partial class AddIsNextToProductionRunSupply : Migration
    {
        /// <summary>
        /// The empty public parameterless constructor lets Entity Framework Core create the
        /// migration instance by reflection.
        /// </summary>
        public AddIsNextToProductionRunSupply()
        {
        }
    }
}
