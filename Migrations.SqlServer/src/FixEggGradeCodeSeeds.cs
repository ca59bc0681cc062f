/*
 * EF Core migration that sets the Code column of two EggGrades rows, chosen by their Id keys, to
 * "A" and "B", while Down writes an empty string back to both.
 */
#region

using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

#endregion


namespace Migrations.SqlServer.Data.Migrations;

[DbContext(typeof(AppDbContext))]
[Migration("20250415140338_FixEggGradeCodeSeeds")]
public partial class FixEggGradeCodeSeeds : Migration
{
	/// <summary>
	/// Each UpdateData call becomes one UPDATE on EggGrades that matches a single row by its Id and
	/// changes only the Code column.
	/// </summary>
	protected override void Up(MigrationBuilder migrationBuilder)
	{
		migrationBuilder.UpdateData(
			table: "EggGrades",
			keyColumn: "Id",
			keyValue: new Guid("00810bea-164e-4f81-ab39-ace600a7876a"),
			column: "Code",
			value: "A");

		migrationBuilder.UpdateData(
			table: "EggGrades",
			keyColumn: "Id",
			keyValue: new Guid("63a469b5-ddc9-4625-bbf2-8183dac9dd02"),
			column: "Code",
			value: "B");
	}

	/// <inheritdoc />
	protected override void Down(MigrationBuilder migrationBuilder)
	{
		// Rolling back targets the same two Ids, so after Down neither row holds a grade letter in
		// Code.
		migrationBuilder.UpdateData(
			table: "EggGrades",
			keyColumn: "Id",
			keyValue: new Guid("00810bea-164e-4f81-ab39-ace600a7876a"),
			column: "Code",
			value: "");

		migrationBuilder.UpdateData(
			table: "EggGrades",
			keyColumn: "Id",
			keyValue: new Guid("63a469b5-ddc9-4625-bbf2-8183dac9dd02"),
			column: "Code",
			value: "");
	}
}
