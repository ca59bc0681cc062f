/*
 * Adds a required integer BaseQuantity column to the BOMs table through Entity Framework Core
 * migrations, and Down removes it again.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20250602172454_AddBaseQuantityToBOM")]
    /// <inheritdoc />
    public partial class AddBaseQuantityToBOM : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is NOT NULL, so the default of 1 is what every existing BOM row gets when
            // the column is added.
            migrationBuilder.AddColumn<int>(
                name: "BaseQuantity",
                table: "BOMs",
                type: "int",
                nullable: false,
                defaultValue: 1);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards every stored BaseQuantity value, and running Up again
            // resets all rows to 1.
            migrationBuilder.DropColumn(
                name: "BaseQuantity",
                table: "BOMs");
        }
    }
}
