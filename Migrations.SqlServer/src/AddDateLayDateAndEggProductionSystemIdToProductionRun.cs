/*
 * Extends the ProductionRuns table with a required Date column and optional EggProductionSystemId
 * and LayDate columns, then indexes EggProductionSystemId and ties it to EggProductionSystems by
 * foreign key. The steps run in order, so the index and foreign key find their column already
 * added.
 */
#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    using System;
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Microsoft.EntityFrameworkCore.Migrations;
    using Shared.Data.DbContexts;

    [DbContext(typeof(AppDbContext))]
    [Migration("20250703152157_AddDateLayDateAndEggProductionSystemIdToProductionRun")]
    public partial class AddDateLayDateAndEggProductionSystemIdToProductionRun : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Because Date is non-nullable, rows already in the table are filled with the year-one
            // minimum DateTime value.
            migrationBuilder.AddColumn<DateTime>(
                name: "Date",
                table: "ProductionRuns",
                type: "datetime2",
                nullable: false,
                defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified)
            );

            // Nullable, so existing runs need no production system and the foreign key accepts
            // them with null.
            migrationBuilder.AddColumn<Guid>(
                name: "EggProductionSystemId",
                table: "ProductionRuns",
                type: "uniqueidentifier",
                nullable: true
            );

            migrationBuilder.AddColumn<DateTime>(
                name: "LayDate",
                table: "ProductionRuns",
                type: "datetime2",
                nullable: true
            );

            migrationBuilder.CreateIndex(
                name: "IX_ProductionRuns_EggProductionSystemId",
                table: "ProductionRuns",
                column: "EggProductionSystemId"
            );

            // References the EggProductionSystems Id column.
            migrationBuilder.AddForeignKey(
                name: "FK_ProductionRuns_EggProductionSystems_EggProductionSystemId",
                table: "ProductionRuns",
                column: "EggProductionSystemId",
                principalTable: "EggProductionSystems",
                principalColumn: "Id"
            );
        }
    }
}
