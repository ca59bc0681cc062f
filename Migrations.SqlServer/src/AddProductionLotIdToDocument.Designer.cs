#pragma warning disable CA1861
#pragma warning disable IDE0079
#pragma warning disable IDE0300

using System;
using Shared.Data.DbContexts;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20250812102820_AddProductionLotIdToDocument")]
    public partial class AddProductionLotIdToDocument : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<Guid>(
                name: "ProductionLotId",
                table: "Documents",
                type: "uniqueidentifier",
                nullable: true);

            migrationBuilder.CreateIndex(
                name: "IX_Documents_ProductionLotId",
                table: "Documents",
                column: "ProductionLotId");

            migrationBuilder.AddForeignKey(
                name: "FK_Documents_Lots_ProductionLotId",
                table: "Documents",
                column: "ProductionLotId",
                principalTable: "Lots",
                principalColumn: "Id");
        }
    }
}
