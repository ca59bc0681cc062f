/*
 * Adds a required text column, OperationType, to the DocumentTypes table and then fills it for ten
 * existing rows, each found by its Guid primary key. Adding the column comes first because every
 * later UpdateData writes to it. Seven distinct values are used, and several types share one, so
 * the column is not unique.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations;

[DbContext(typeof(AppDbContext))]
[Migration("20250519141931_AddOperationTypeToDocumentType")]
/// <inheritdoc />
public partial class AddOperationTypeToDocumentType : Migration
{
    /// <inheritdoc />
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // Because the column is NOT NULL, SQL Server needs a default to fill rows that already
        // exist. The empty string serves as that default, so any row not updated below keeps ""
        // rather than failing the column add.
        migrationBuilder.AddColumn<string>(
            name: "OperationType",
            table: "DocumentTypes",
            type: "nvarchar(max)",
            nullable: false,
            defaultValue: "");

        // Each UpdateData issues one UPDATE that matches a single row by Id. If no row has that
        // Guid, the statement simply changes nothing.
        migrationBuilder.UpdateData(
            table: "DocumentTypes",
            keyColumn: "Id",
            keyValue: new Guid("36ee2dce-beb4-434a-89d7-921cadf8aed2"),
            column: "OperationType",
            value: "internal");

        migrationBuilder.UpdateData(
            table: "DocumentTypes",
            keyColumn: "Id",
            keyValue: new Guid("4764d6a9-0999-444c-848a-c75010728f35"),
            column: "OperationType",
            value: "incoming");

        migrationBuilder.UpdateData(
            table: "DocumentTypes",
            keyColumn: "Id",
            keyValue: new Guid("494c21e5-a289-430d-9c6b-cc152906fe3d"),
            column: "OperationType",
            value: "adjustment");

        migrationBuilder.UpdateData(
            table: "DocumentTypes",
            keyColumn: "Id",
            keyValue: new Guid("5b6c87dd-55c7-49f3-a0ce-b2131d09a190"),
            column: "OperationType",
            value: "outgoing");

        // A second type is set to "incoming" here, which shows that the value groups document
        // types rather than naming each one.
        migrationBuilder.UpdateData(
            table: "DocumentTypes",
            keyColumn: "Id",
            keyValue: new Guid("6d064491-dd82-4862-9c67-f84323ae71ee"),
            column: "OperationType",
            value: "incoming");

        migrationBuilder.UpdateData(
            table: "DocumentTypes",
            keyColumn: "Id",
            keyValue: new Guid("705915e7-5ee3-485d-9efb-f2856df97ce8"),
            column: "OperationType",
            value: "hatchery");

        migrationBuilder.UpdateData(
            table: "DocumentTypes",
            keyColumn: "Id",
            keyValue: new Guid("9a8d35a9-db03-4725-9e34-f01ff85d696d"),
            column: "OperationType",
            value: "external");

        migrationBuilder.UpdateData(
            table: "DocumentTypes",
            keyColumn: "Id",
            keyValue: new Guid("a1bfca22-4622-489a-8cd7-af398c983009"),
            column: "OperationType",
            value: "outgoing");

        migrationBuilder.UpdateData(
            table: "DocumentTypes",
            keyColumn: "Id",
            keyValue: new Guid("e5a5d53f-970e-409c-acfc-e72876b2bf35"),
            column: "OperationType",
            value: "production");

        // This is the last of the ten row updates. It reuses "adjustment", which was also assigned
        // earlier.
        migrationBuilder.UpdateData(
            table: "DocumentTypes",
            keyColumn: "Id",
            keyValue: new Guid("fde930e4-bcf3-4fc7-a366-103db4b4b355"),
            column: "OperationType",
            value: "adjustment");
    }
}
