/*
 * Adds a required unbounded text column, TrackGroupLaneMappingStr, to the EggGraders table in Up
 * and removes it again in Down, so the two methods are exact inverses for the schema.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20250804094759_AddTrackGroupLaneMappingStrToEggGrader")]
    public partial class AddTrackGroupLaneMappingStrToEggGrader : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is non-nullable, so a default value is supplied to fill rows already in
            // the table when the column is added.
            migrationBuilder.AddColumn<string>(
                name: "TrackGroupLaneMappingStr",
                table: "EggGraders",
                type: "nvarchar(max)",
                nullable: false,
                defaultValue: "");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards every value stored in it, so rolling back loses that
            // data.
            migrationBuilder.DropColumn(
                name: "TrackGroupLaneMappingStr",
                table: "EggGraders");
        }
    }
}
