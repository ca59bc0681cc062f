/*
 * Entity Framework Core migration that renames the EggSourceTypeCode column to EggProducerTypeCode
 * in the TradeLots and ProductionRunSupplies tables, and renames it back when rolled back.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20250903172417_RenameEggSourceTypeCodeToEggProducerTypeCode")]
    public partial class RenameEggSourceTypeCodeToEggProducerTypeCode : Migration
    {
        /// <summary>
        /// Runs when migrating forward; each RenameColumn only changes the column's name, so stored
        /// values and the column type stay as they are.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.RenameColumn(
                name: "EggSourceTypeCode",
                table: "TradeLots",
                newName: "EggProducerTypeCode");

            migrationBuilder.RenameColumn(
                name: "EggSourceTypeCode",
                table: "ProductionRunSupplies",
                newName: "EggProducerTypeCode");
        }

        /// <summary>
        /// Runs on rollback and undoes Up one rename at a time, restoring the old column name on
        /// both tables.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.RenameColumn(
                name: "EggProducerTypeCode",
                table: "TradeLots",
                newName: "EggSourceTypeCode");

            migrationBuilder.RenameColumn(
                name: "EggProducerTypeCode",
                table: "ProductionRunSupplies",
                newName: "EggSourceTypeCode");
        }
    }
}
