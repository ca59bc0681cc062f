/*
 * Adds a weight range to each egg size in the SQL Server schema and fills it in for four seeded
 * EggSizes rows, which are also renamed. Up must create both columns before the UpdateData calls,
 * because those calls write to them. Down drops the columns and restores each row's earlier short
 * name by the same Id.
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
    [Migration("20250711153757_AddMinWeightAndMaxWeightToEggSize")]
    public partial class AddMinWeightAndMaxWeightToEggSize : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // MaxWeight is nullable so that a size can have no upper bound.
            migrationBuilder.AddColumn<double>(
                name: "MaxWeight",
                table: "EggSizes",
                type: "float",
                nullable: true);

            // MinWeight is required, so the 0.0 default gives every existing row a value when the
            // column is added.
            migrationBuilder.AddColumn<double>(
                name: "MinWeight",
                table: "EggSizes",
                type: "float",
                nullable: false,
                defaultValue: 0.0);

            // Together the four rows form adjoining ranges: Pequeno 0–53, Médio 53–63, Grande
            // 63–73 and Gigante from 73. Each boundary is shared by two neighbours, so a weight of
            // 60.0 lies only inside Médio, while 63.0 is the max of Médio and the min of Grande.
            migrationBuilder.UpdateData(
                table: "EggSizes",
                keyColumn: "Id",
                keyValue: new Guid("09c7dd48-541f-4172-b4b9-d6a42c5b5f0b"),
                columns: new[] { "MaxWeight", "MinWeight", "Name" },
                values: new object[] { 63.0, 53.0, "Médio" });

            migrationBuilder.UpdateData(
                table: "EggSizes",
                keyColumn: "Id",
                keyValue: new Guid("3b977cc0-9196-4b79-91f7-bf2ddf70b290"),
                columns: new[] { "MaxWeight", "MinWeight", "Name" },
                values: new object[] { 53.0, 0.0, "Pequeno" });

            // Gigante is the only row left with a null MaxWeight.
            migrationBuilder.UpdateData(
                table: "EggSizes",
                keyColumn: "Id",
                keyValue: new Guid("50022f69-ad05-428a-8db4-7a474164bbf0"),
                columns: new[] { "MaxWeight", "MinWeight", "Name" },
                values: new object[] { null, 73.0, "Gigante" });

            migrationBuilder.UpdateData(
                table: "EggSizes",
                keyColumn: "Id",
                keyValue: new Guid("d617c125-032b-4c5e-b25d-15ed69346c68"),
                columns: new[] { "MaxWeight", "MinWeight", "Name" },
                values: new object[] { 73.0, 63.0, "Grande" });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the columns discards any weights stored in them, so rolling back and
            // reapplying restores only the seeded values.
            migrationBuilder.DropColumn(
                name: "MaxWeight",
                table: "EggSizes");

            migrationBuilder.DropColumn(
                name: "MinWeight",
                table: "EggSizes");

            // These renames depend only on Id and Name, not on the dropped columns.
            migrationBuilder.UpdateData(
                table: "EggSizes",
                keyColumn: "Id",
                keyValue: new Guid("09c7dd48-541f-4172-b4b9-d6a42c5b5f0b"),
                column: "Name",
                value: "M");

            migrationBuilder.UpdateData(
                table: "EggSizes",
                keyColumn: "Id",
                keyValue: new Guid("3b977cc0-9196-4b79-91f7-bf2ddf70b290"),
                column: "Name",
                value: "S");

            migrationBuilder.UpdateData(
                table: "EggSizes",
                keyColumn: "Id",
                keyValue: new Guid("50022f69-ad05-428a-8db4-7a474164bbf0"),
                column: "Name",
                value: "XL");

            migrationBuilder.UpdateData(
                table: "EggSizes",
                keyColumn: "Id",
                keyValue: new Guid("d617c125-032b-4c5e-b25d-15ed69346c68"),
                column: "Name",
                value: "L");
        }
    }
}
