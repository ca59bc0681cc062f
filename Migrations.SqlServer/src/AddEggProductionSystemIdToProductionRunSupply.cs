/*
 * Schema migration that gives each production run supply row an optional link to an egg production
 * system. It adds a nullable GUID column, indexes it, then ties it by foreign key to the Id of
 * EggProductionSystems.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20250722113934_AddEggProductionSystemIdToProductionRunSupply")]
    public partial class AddEggProductionSystemIdToProductionRunSupply : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing supply rows stay valid and hold null after the migration.
            migrationBuilder.AddColumn<Guid>(
                name: "EggProductionSystemId",
                table: "ProductionRunSupplies",
                type: "uniqueidentifier",
                nullable: true);

            // Index on the new column speeds joins and lookups by egg production system.
            migrationBuilder.CreateIndex(
                name: "IX_ProductionRunSupplies_EggProductionSystemId",
                table: "ProductionRunSupplies",
                column: "EggProductionSystemId");

            // Any non-null value must match an existing EggProductionSystems Id; null rows are
            // exempt from the check.
            migrationBuilder.AddForeignKey(
                name: "FK_ProductionRunSupplies_EggProductionSystems_EggProductionSystemId",
                table: "ProductionRunSupplies",
                column: "EggProductionSystemId",
                principalTable: "EggProductionSystems",
                principalColumn: "Id");
        }
    }
}
