/*
 * Adds two required integer columns, NumLanes and NumTracks, to the EggGraders table, then
 * backfills the rows that already exist. Both columns are first filled with 0, and the SQL updates
 * that follow turn those zeros into 16 lanes and 4 tracks.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(Shared.Data.DbContexts.AppDbContext))]
    [Migration("20250620145256_AddNumTracksAndNumLanesToEggGrader")]
    public partial class AddNumTracksAndNumLanesToEggGrader : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Because the column is non-nullable, existing rows need the default of 0 to be added
            // at all.
            migrationBuilder.AddColumn<int>(
                name: "NumLanes",
                table: "EggGraders",
                type: "int",
                nullable: false,
                defaultValue: 0);

            migrationBuilder.AddColumn<int>(
                name: "NumTracks",
                table: "EggGraders",
                type: "int",
                nullable: false,
                defaultValue: 0);

            // Update existing records to have default values where NumLanes and NumTracks are 0
            migrationBuilder.Sql(@"
                UPDATE EggGraders
                SET NumLanes = 16
                WHERE NumLanes = 0
            ");
            // This must run after the column is added. Any row still at 0, such as an existing
            // grader, gets 4 tracks.
            migrationBuilder.Sql(@"
                UPDATE EggGraders
                SET NumTracks = 4
                WHERE NumTracks = 0
            ");
        }
    }
}
