/*
 * Renames the EggGraders column LocationId to PackingCenterLocationId as an EF Core migration for
 * AppDbContext, and carries its index and its foreign key to Locations.Id over to names that match
 * the new column. Up and Down mirror each other step for step: drop the key, rename the column,
 * rename the index, then add the key back. Running Down after Up therefore restores the old names.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20251006153246_RenameLocationToPackingCenterLocationIdInEggGrader")]
    public partial class RenameLocationToPackingCenterLocationIdInEggGrader : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The key is dropped before the rename because its name and column both refer to
            // LocationId; it is recreated at the end against the renamed column.
            migrationBuilder.DropForeignKey(
                name: "FK_EggGraders_Locations_LocationId",
                table: "EggGraders");

            // Renaming keeps the stored values, so existing links to Locations rows survive.
            migrationBuilder.RenameColumn(
                name: "LocationId",
                table: "EggGraders",
                newName: "PackingCenterLocationId");

            migrationBuilder.RenameIndex(
                name: "IX_EggGraders_LocationId",
                table: "EggGraders",
                newName: "IX_EggGraders_PackingCenterLocationId");

            // NoAction means deleting a Locations row that is still referenced here is rejected
            // rather than cascading.
            migrationBuilder.AddForeignKey(
                name: "FK_EggGraders_Locations_PackingCenterLocationId",
                table: "EggGraders",
                column: "PackingCenterLocationId",
                principalTable: "Locations",
                principalColumn: "Id",
                onDelete: ReferentialAction.NoAction);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Undoes Up in the same order, with the old and new names swapped.
            migrationBuilder.DropForeignKey(
                name: "FK_EggGraders_Locations_PackingCenterLocationId",
                table: "EggGraders");

            migrationBuilder.RenameColumn(
                name: "PackingCenterLocationId",
                table: "EggGraders",
                newName: "LocationId");

            migrationBuilder.RenameIndex(
                name: "IX_EggGraders_PackingCenterLocationId",
                table: "EggGraders",
                newName: "IX_EggGraders_LocationId");

            // Restores the original key name and column; delete behaviour stays NoAction, as in
            // Up.
            migrationBuilder.AddForeignKey(
                name: "FK_EggGraders_Locations_LocationId",
                table: "EggGraders",
                column: "LocationId",
                principalTable: "Locations",
                principalColumn: "Id",
                onDelete: ReferentialAction.NoAction);
        }
    }
}
