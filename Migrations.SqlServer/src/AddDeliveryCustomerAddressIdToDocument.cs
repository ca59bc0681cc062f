/*
 * Schema migration that adds an optional delivery-address link to documents as a nullable GUID
 * column, indexes it, then ties it to address ids.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20251002162851_AddDeliveryCustomerAddressIdToDocument")]
    public partial class AddDeliveryCustomerAddressIdToDocument : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing document rows get NULL and need no default value.
            migrationBuilder.AddColumn<System.Guid>(
                name: "DeliveryCustomerAddressId",
                table: "Documents",
                type: "uniqueidentifier",
                nullable: true);

            // Must run after the column exists, since the index is built on it.
            migrationBuilder.CreateIndex(
                name: "IX_Documents_DeliveryCustomerAddressId",
                table: "Documents",
                column: "DeliveryCustomerAddressId");

            // Any non-null value must now match an Id in CustomerAddresses.
            migrationBuilder.AddForeignKey(
                name: "FK_Documents_CustomerAddresses_DeliveryCustomerAddressId",
                table: "Documents",
                column: "DeliveryCustomerAddressId",
                principalTable: "CustomerAddresses",
                principalColumn: "Id");
        }
    }
}
