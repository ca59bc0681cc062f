/*
 * Links each product's default purchase and default sales unit-of-measure columns to the UOM
 * table's Id as EF Core migration steps for SQL Server. Up first indexes the two Products columns,
 * then adds a foreign key on each. Down undoes these steps, removing the foreign keys before the
 * indexes.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20251009163947_AddMissingRelationshipsToProduct")]
    public partial class AddMissingRelationshipsToProduct : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Indexes each foreign key column so that lookups and joins from Products to UOM on
            // that column need not scan the whole table.
            migrationBuilder.CreateIndex(
                name: "IX_Products_DefaultPurchaseUOMId",
                table: "Products",
                column: "DefaultPurchaseUOMId");

            migrationBuilder.CreateIndex(
                name: "IX_Products_DefaultSalesUOMId",
                table: "Products",
                column: "DefaultSalesUOMId");

            // With NoAction, deleting a UOM row that a product still references fails instead of
            // cascading or nulling the product's column.
            migrationBuilder.AddForeignKey(
                name: "FK_Products_UOM_DefaultPurchaseUOMId",
                table: "Products",
                column: "DefaultPurchaseUOMId",
                principalTable: "UOM",
                principalColumn: "Id",
                onDelete: ReferentialAction.NoAction);

            migrationBuilder.AddForeignKey(
                name: "FK_Products_UOM_DefaultSalesUOMId",
                table: "Products",
                column: "DefaultSalesUOMId",
                principalTable: "UOM",
                principalColumn: "Id",
                onDelete: ReferentialAction.NoAction);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The constraints are dropped first, then the indexes created alongside them, which
            // reverses the order used in Up.
            migrationBuilder.DropForeignKey(
                name: "FK_Products_UOM_DefaultPurchaseUOMId",
                table: "Products");

            migrationBuilder.DropForeignKey(
                name: "FK_Products_UOM_DefaultSalesUOMId",
                table: "Products");

            migrationBuilder.DropIndex(
                name: "IX_Products_DefaultPurchaseUOMId",
                table: "Products");

            migrationBuilder.DropIndex(
                name: "IX_Products_DefaultSalesUOMId",
                table: "Products");
        }
    }
}
