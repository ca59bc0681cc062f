/*
 * Renames the customer address table from CustomerShippingAddresses to CustomerAddresses and gives
 * every key and index a name that matches the new table name. Up drops the two foreign keys and
 * the primary key, renames the table, renames its four indexes, then recreates the primary key and
 * both foreign keys under new names. Down runs the same steps in the same order with the old and
 * new names swapped. No column is added, dropped or altered, so only names change.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

#pragma warning disable CA1861 // Avoid constant arrays as arguments

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20251001162558_RenameCustomerShippingAddressToCustomerAddress")]
    public partial class RenameCustomerShippingAddressToCustomerAddress : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The foreign keys are dropped here and recreated at the end of Up under names built
            // from the new table name, rather than being renamed in place.
            migrationBuilder.DropForeignKey(
                name: "FK_CustomerShippingAddresses_Countries_CountryId",
                table: "CustomerShippingAddresses");

            migrationBuilder.DropForeignKey(
                name: "FK_CustomerShippingAddresses_Customers_CustomerId",
                table: "CustomerShippingAddresses");

            // The primary key is removed as well and is re-added on the same Id column once the
            // table carries its new name.
            migrationBuilder.DropPrimaryKey(
                name: "PK_CustomerShippingAddresses",
                table: "CustomerShippingAddresses");

            // Every call after this one names the table CustomerAddresses, because the old name no
            // longer exists once the rename has run.
            migrationBuilder.RenameTable(
                name: "CustomerShippingAddresses",
                newName: "CustomerAddresses");

            // Index renames change only the names; the indexed columns stay the same. The table
            // argument already uses the new name because the table rename above has run.
            migrationBuilder.RenameIndex(
                name: "IX_CustomerShippingAddresses_UpdatedAt",
                table: "CustomerAddresses",
                newName: "IX_CustomerAddresses_UpdatedAt");

            migrationBuilder.RenameIndex(
                name: "IX_CustomerShippingAddresses_IsDeleted",
                table: "CustomerAddresses",
                newName: "IX_CustomerAddresses_IsDeleted");

            migrationBuilder.RenameIndex(
                name: "IX_CustomerShippingAddresses_CustomerId",
                table: "CustomerAddresses",
                newName: "IX_CustomerAddresses_CustomerId");

            migrationBuilder.RenameIndex(
                name: "IX_CustomerShippingAddresses_CountryId",
                table: "CustomerAddresses",
                newName: "IX_CustomerAddresses_CountryId");

            // Re-adds the key on Id under the name PK_CustomerAddresses, which follows the new
            // table name.
            migrationBuilder.AddPrimaryKey(
                name: "PK_CustomerAddresses",
                table: "CustomerAddresses",
                column: "Id");

            // No onDelete is given for the country link, while the customer link below is set to
            // cascade.
            migrationBuilder.AddForeignKey(
                name: "FK_CustomerAddresses_Countries_CountryId",
                table: "CustomerAddresses",
                column: "CountryId",
                principalTable: "Countries",
                principalColumn: "Id");

            // With this cascade, deleting a Customers row also deletes its address rows.
            migrationBuilder.AddForeignKey(
                name: "FK_CustomerAddresses_Customers_CustomerId",
                table: "CustomerAddresses",
                column: "CustomerId",
                principalTable: "Customers",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Reverses Up step by step, starting with the constraints, which are still found under
            // the current table name CustomerAddresses.
            migrationBuilder.DropForeignKey(
                name: "FK_CustomerAddresses_Countries_CountryId",
                table: "CustomerAddresses");

            migrationBuilder.DropForeignKey(
                name: "FK_CustomerAddresses_Customers_CustomerId",
                table: "CustomerAddresses");

            migrationBuilder.DropPrimaryKey(
                name: "PK_CustomerAddresses",
                table: "CustomerAddresses");

            // After this rename the remaining calls must refer to CustomerShippingAddresses.
            migrationBuilder.RenameTable(
                name: "CustomerAddresses",
                newName: "CustomerShippingAddresses");

            migrationBuilder.RenameIndex(
                name: "IX_CustomerAddresses_UpdatedAt",
                table: "CustomerShippingAddresses",
                newName: "IX_CustomerShippingAddresses_UpdatedAt");

            migrationBuilder.RenameIndex(
                name: "IX_CustomerAddresses_IsDeleted",
                table: "CustomerShippingAddresses",
                newName: "IX_CustomerShippingAddresses_IsDeleted");

            migrationBuilder.RenameIndex(
                name: "IX_CustomerAddresses_CustomerId",
                table: "CustomerShippingAddresses",
                newName: "IX_CustomerShippingAddresses_CustomerId");

            migrationBuilder.RenameIndex(
                name: "IX_CustomerAddresses_CountryId",
                table: "CustomerShippingAddresses",
                newName: "IX_CustomerShippingAddresses_CountryId");

            // Restores the primary key on Id under its earlier name.
            migrationBuilder.AddPrimaryKey(
                name: "PK_CustomerShippingAddresses",
                table: "CustomerShippingAddresses",
                column: "Id");

            // Recreated with the same column, principal and delete behaviour as in Up, so the two
            // states differ only in names.
            migrationBuilder.AddForeignKey(
                name: "FK_CustomerShippingAddresses_Countries_CountryId",
                table: "CustomerShippingAddresses",
                column: "CountryId",
                principalTable: "Countries",
                principalColumn: "Id");

            // Cascade delete from Customers is kept, matching the customer link that Up creates.
            migrationBuilder.AddForeignKey(
                name: "FK_CustomerShippingAddresses_Customers_CustomerId",
                table: "CustomerShippingAddresses",
                column: "CustomerId",
                principalTable: "Customers",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);
        }
    }
}
