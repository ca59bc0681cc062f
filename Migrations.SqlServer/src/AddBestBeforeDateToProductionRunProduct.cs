/*
 * Adds a nullable datetime2 BestBeforeDate column to the ProductionRunProducts table, and removes
 * it again when the migration is rolled back.
 */
#pragma warning disable CA1014, CS8981

using System;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.SqlServer.Data.Migrations
{
    using Shared.Data.DbContexts;
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Infrastructure;

    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20250722112443_AddBestBeforeDateToProductionRunProduct")]
    public partial class AddBestBeforeDateToProductionRunProduct : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is nullable, so existing rows need no default value and keep NULL until a
            // date is set.
            migrationBuilder.AddColumn<DateTime>(
                name: "BestBeforeDate",
                table: "ProductionRunProducts",
                type: "datetime2",
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards any stored best-before values, so a later Up brings
            // back only the empty column.
            migrationBuilder.DropColumn(
                name: "BestBeforeDate",
                table: "ProductionRunProducts");
        }
    }
}
