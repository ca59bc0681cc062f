/*
 * Entity Framework Core migration for AppDbContext that removes the SuppliesEggs column from
 * Suppliers, with Down adding it back.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations;

[DbContext(typeof(AppDbContext))]
[Migration("20250516012805_RemoveSuppliesEggsFromSupplier")]
public partial class RemoveSuppliesEggsFromSupplier : Migration
{
    /// <inheritdoc />
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // Dropping the column discards every stored value, so they cannot be recovered.
        migrationBuilder.DropColumn(
            name: "SuppliesEggs",
            table: "Suppliers");
    }

    /// <inheritdoc />
    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // The column is non-nullable, so existing rows need a default. Each comes back as false
        // rather than its earlier value.
        migrationBuilder.AddColumn<bool>(
            name: "SuppliesEggs",
            table: "Suppliers",
            type: "bit",
            nullable: false,
            defaultValue: false);
    }
}
