/*
 * Adds an optional link from each carrier row to a country row in SQL Server. It first creates the
 * nullable GUID column, then indexes it, then ties it by foreign key to the Countries Id column,
 * an order needed because each step refers to the column.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20251008120912_AddAddressCountryToCarrier")]
    public partial class AddAddressCountryToCarrier : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing Carriers rows stay valid and get NULL here.
            migrationBuilder.AddColumn<Guid>(
                name: "AddressCountryId",
                table: "Carriers",
                type: "uniqueidentifier",
                nullable: true);

            migrationBuilder.CreateIndex(
                name: "IX_Carriers_AddressCountryId",
                table: "Carriers",
                column: "AddressCountryId");

            // With NoAction, SQL Server refuses to delete or re-key a country that carriers still
            // reference, rather than cascading the change.
            migrationBuilder.AddForeignKey(
                name: "FK_Carriers_Countries_AddressCountryId",
                table: "Carriers",
                column: "AddressCountryId",
                principalTable: "Countries",
                principalColumn: "Id",
                onUpdate: ReferentialAction.NoAction,
                onDelete: ReferentialAction.NoAction);
        }
    }
}
