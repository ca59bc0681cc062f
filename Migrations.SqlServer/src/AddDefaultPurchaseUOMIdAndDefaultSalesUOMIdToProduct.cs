/*
 * Adds two nullable uniqueidentifier columns to Products, then fills both from each row's existing
 * UOMId, so the columns must exist before the raw UPDATE runs.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20251009162036_AddDefaultPurchaseUOMIdAndDefaultSalesUOMIdToProduct")]
    public partial class AddDefaultPurchaseUOMIdAndDefaultSalesUOMIdToProduct : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing rows accept the new column with no value until the backfill
            // below.
            migrationBuilder.AddColumn<Guid>(
                name: "DefaultPurchaseUOMId",
                table: "Products",
                type: "uniqueidentifier",
                nullable: true);

            migrationBuilder.AddColumn<Guid>(
                name: "DefaultSalesUOMId",
                table: "Products",
                type: "uniqueidentifier",
                nullable: true);

            // Covers every row with no WHERE clause; a row whose UOMId is null keeps both defaults
            // null.
            migrationBuilder.Sql(@"
                UPDATE Products
                SET DefaultPurchaseUOMId = UOMId,
                    DefaultSalesUOMId = UOMId
            ");
        }
    }
}
