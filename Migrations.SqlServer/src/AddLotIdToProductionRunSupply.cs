/*
 * Schema migration for AppDbContext that links production run supplies to lots: Up adds a LotId
 * column to ProductionRunSupplies, indexes it, then adds the foreign key to Lots.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;
    
#nullable disable
    
namespace Migrations.SqlServer.Data.Migrations;
    
[DbContext(typeof(AppDbContext))]
[Migration($"20250722095828_{nameof(AddLotIdToProductionRunSupply)}")]
public partial class AddLotIdToProductionRunSupply : Migration
{
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // Nullable so existing supply rows stay valid without a lot and keep null here.
        migrationBuilder.AddColumn<Guid>(
            name: "LotId",
            table: "ProductionRunSupplies",
            type: "uniqueidentifier",
            nullable: true);

        migrationBuilder.CreateIndex(
            name: "IX_ProductionRunSupplies_LotId",
            table: "ProductionRunSupplies",
            column: "LotId");

        // With NoAction, deleting a lot that a supply row still references fails in the database
        // instead of cascading or clearing LotId.
        migrationBuilder.AddForeignKey(
            name: "FK_ProductionRunSupplies_Lots_LotId",
            table: "ProductionRunSupplies",
            column: "LotId",
            principalTable: "Lots",
            principalColumn: "Id",
            onDelete: ReferentialAction.NoAction);
    }
}
