using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20250804140237_AddProductionOrderDocumentIdToProductionRunProduct")]
    public partial class AddProductionOrderDocumentIdToProductionRunProduct : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<Guid>(
                name: "ProductionOrderDocumentId",
                table: "ProductionRunProducts",
                type: "uniqueidentifier",
                nullable: true);

            migrationBuilder.CreateIndex(
                name: "IX_ProductionRunProducts_ProductionOrderDocumentId",
                table: "ProductionRunProducts",
                column: "ProductionOrderDocumentId");

            migrationBuilder.AddForeignKey(
                name: "FK_ProductionRunProducts_Documents_ProductionOrderDocumentId",
                table: "ProductionRunProducts",
                column: "ProductionOrderDocumentId",
                principalTable: "Documents",
                principalColumn: "Id",
                onDelete: ReferentialAction.NoAction);
        }
    }
}
