/*
 * EF Core migration for AppDbContext: Up adds a required text column EggSourceTypeCode to
 * TradeLots, and Down removes it so the change can be rolled back.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20250822101349_AddEggSourceTypeCodeToTradeLot")]
    public partial class AddEggSourceTypeCodeToTradeLot : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Because the column is non-nullable, rows already in TradeLots get the given default
            // value when it is added.
            migrationBuilder.AddColumn<string>(
                name: "EggSourceTypeCode",
                table: "TradeLots",
                type: "nvarchar(max)",
                nullable: false,
                defaultValue: "");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards any codes stored in it.
            migrationBuilder.DropColumn(
                name: "EggSourceTypeCode",
                table: "TradeLots");
        }
    }
}
