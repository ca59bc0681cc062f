using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20250704090643_AddProductPackagingIdToProductionRunProduct")]
    public partial class AddProductPackagingIdToProductionRunProduct : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<Guid>(
                name: "ProductPackagingId",
                table: "ProductionRunProducts",
                type: "uniqueidentifier",
                nullable: true);

            migrationBuilder.CreateIndex(
                name: "IX_ProductionRunProducts_ProductPackagingId",
                table: "ProductionRunProducts",
                column: "ProductPackagingId");

            migrationBuilder.AddForeignKey(
                name: "FK_ProductionRunProducts_ProductPackagings_ProductPackagingId",
                table: "ProductionRunProducts",
                column: "ProductPackagingId",
                principalTable: "ProductPackagings",
                principalColumn: "Id");
        }
    }
}
