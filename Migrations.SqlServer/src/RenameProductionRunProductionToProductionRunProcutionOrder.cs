/*
 * Entity Framework Core migration for SQL Server that renames a single table in the AppDbContext
 * schema. Up applies the new name and Down restores the old one, so the database can be rolled
 * back.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20250703170005_RenameProductionRunProductionToProductionRunProcutionOrder")]
    /// <inheritdoc />
    public partial class RenameProductionRunProductionToProductionRunProcutionOrder : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Only the table name changes; its rows and columns stay in place.
            migrationBuilder.RenameTable(
                name: "ProductionRunProductions",
                newName: "ProductionRunProductionOrders");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Exact inverse of Up with the two names swapped, so running Up and then Down leaves
            // the original table name.
            migrationBuilder.RenameTable(
                name: "ProductionRunProductionOrders",
                newName: "ProductionRunProductions");
        }
    }
}
