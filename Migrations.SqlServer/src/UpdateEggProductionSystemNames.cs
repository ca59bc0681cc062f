/*
 * Renames four rows of the EggProductionSystems table, each found by a fixed Guid in Id, changing
 * only the Name column. Up writes the new names. Down writes the earlier names back to the same
 * keys, so the two methods must stay paired key by key.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
	[DbContext(typeof(AppDbContext))]
	[Migration("20250414170249_UpdateEggProductionSystemNames")]
	public partial class UpdateEggProductionSystemNames : Migration
	{
		/// <inheritdoc />
		protected override void Up(MigrationBuilder migrationBuilder)
		{
			// Each call updates the one row whose Id equals this key and leaves its other columns
			// unchanged.
			migrationBuilder.UpdateData(
				table: "EggProductionSystems",
				keyColumn: "Id",
				keyValue: new Guid("0b895690-9c81-48ea-a8c0-8209c86b3baa"),
				column: "Name",
				value: "Solo");
			migrationBuilder.UpdateData(
				table: "EggProductionSystems",
				keyColumn: "Id",
				keyValue: new Guid("0bd5ca39-2d49-4a13-a272-00b17d92e2d2"),
				column: "Name",
				value: "Ar Livre");
			// Down sets this key back to "Em Gaiolas".
			migrationBuilder.UpdateData(
				table: "EggProductionSystems",
				keyColumn: "Id",
				keyValue: new Guid("1ff59cca-cda7-49c8-aad9-bceb0e667323"),
				column: "Name",
				value: "Gaiolas Melhoradas");
			migrationBuilder.UpdateData(
				table: "EggProductionSystems",
				keyColumn: "Id",
				keyValue: new Guid("22d00a39-55a7-40c9-9b3d-725ee3cc0e26"),
				column: "Name",
				value: "Biológico");
		}

		/// <inheritdoc />
		protected override void Down(MigrationBuilder migrationBuilder)
		{
			// Down must use the same key as Up and restore the exact earlier text.
			migrationBuilder.UpdateData(
				table: "EggProductionSystems",
				keyColumn: "Id",
				keyValue: new Guid("0b895690-9c81-48ea-a8c0-8209c86b3baa"),
				column: "Name",
				value: "No Solo");
			migrationBuilder.UpdateData(
				table: "EggProductionSystems",
				keyColumn: "Id",
				keyValue: new Guid("0bd5ca39-2d49-4a13-a272-00b17d92e2d2"),
				column: "Name",
				value: "Ao Ar Livre");
			migrationBuilder.UpdateData(
				table: "EggProductionSystems",
				keyColumn: "Id",
				keyValue: new Guid("1ff59cca-cda7-49c8-aad9-bceb0e667323"),
				column: "Name",
				value: "Em Gaiolas");
			// This row differs from its new name only in the final letter.
			migrationBuilder.UpdateData(
				table: "EggProductionSystems",
				keyColumn: "Id",
				keyValue: new Guid("22d00a39-55a7-40c9-9b3d-725ee3cc0e26"),
				column: "Name",
				value: "Biológica");
		}
	}
}
