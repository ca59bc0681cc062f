/*
 * Applying this migration adds a required Gln text column of up to 13 characters to both the
 * Customers and CustomerAddresses tables.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations;

/// <inheritdoc />
[DbContext(typeof(AppDbContext))]
[Migration("20251007154535_AddGlnToCustomerAndCustomerAddress")]
public partial class AddGlnToCustomerAndCustomerAddress : Migration
{
    /// <inheritdoc />
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // Because the column is non-nullable, existing rows are filled with the empty-string
        // default.
        migrationBuilder.AddColumn<string>(
            name: "Gln",
            table: "Customers",
            type: "nvarchar(13)",
            maxLength: 13,
            nullable: false,
            defaultValue: "");

        // Uses the same column definition as Customers, so both tables store Gln identically.
        migrationBuilder.AddColumn<string>(
            name: "Gln",
            table: "CustomerAddresses",
            type: "nvarchar(13)",
            maxLength: 13,
            nullable: false,
            defaultValue: "");
    }
}
