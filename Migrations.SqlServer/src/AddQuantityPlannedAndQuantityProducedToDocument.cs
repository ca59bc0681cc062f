/*
 * Adds two required floating-point quantity columns to the Documents table when EF Core applies
 * this migration for AppDbContext on SQL Server.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20250805134627_AddQuantityPlannedAndQuantityProducedToDocument")]
    public partial class AddQuantityPlannedAndQuantityProducedToDocument : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The 0.0 default fills every existing row, which a non-nullable column on a populated
            // table needs; SQL Server float is 8 bytes, matching double.
            migrationBuilder.AddColumn<double>(
                name: "QuantityPlanned",
                table: "Documents",
                type: "float",
                nullable: false,
                defaultValue: 0.0);

            // Same shape and zero default as QuantityPlanned, so both quantities start at 0 on
            // existing documents.
            migrationBuilder.AddColumn<double>(
                name: "QuantityProduced",
                table: "Documents",
                type: "float",
                nullable: false,
                defaultValue: 0.0);
        }
    }
}
