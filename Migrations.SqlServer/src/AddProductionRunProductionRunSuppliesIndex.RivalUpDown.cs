/*
 * Adds a composite index on ProductionRunSupplies (ProductionRunId, InventoryItemId) for
 * AppDbContext, and drops it on rollback.
 */
#nullable disable

using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

namespace Migrations.SqlServer.Data.Migrations;

[DbContext(typeof(AppDbContext))]
[Migration("20250707165710_AddProductionRunProductionRunSuppliesIndex")]
public partial class AddProductionRunProductionRunSuppliesIndex : Migration
{
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // Column order matters: the index serves filters on ProductionRunId alone or on both
        // columns, not on InventoryItemId alone.
        migrationBuilder.CreateIndex(
            name: "IX_ProductionRunSupplies_ProductionRunId_InventoryItemId",
            table: "ProductionRunSupplies",
            columns: new[] { "ProductionRunId", "InventoryItemId" });
    }

    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // The name must match the one created in Up, or rollback fails.
        migrationBuilder.DropIndex(
            name: "IX_ProductionRunSupplies_ProductionRunId_InventoryItemId",
            table: "ProductionRunSupplies");
    }
}
