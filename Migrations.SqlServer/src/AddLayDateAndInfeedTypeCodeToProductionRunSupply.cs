/*
 * EF Core schema migration for the SQL Server database of AppDbContext, adding two optional
 * columns to the ProductionRunSupplies table.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using System;
using Shared.Data.DbContexts;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore;
#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20250707160450_AddLayDateAndInfeedTypeCodeToProductionRunSupply")]
    public partial class AddLayDateAndInfeedTypeCodeToProductionRunSupply : Migration
    {
        /// <summary>
        /// Both columns are nullable, so rows already in the table take NULL and need no default
        /// value.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<string>(
                name: "InfeedTypeCode",
                table: "ProductionRunSupplies",
                type: "nvarchar(max)",
                nullable: true);

            // datetime2 keeps a time-of-day part, so the column is not limited to a bare date.
            migrationBuilder.AddColumn<DateTime>(
                name: "LayDate",
                table: "ProductionRunSupplies",
                type: "datetime2",
                nullable: true);
        }

    }
}
