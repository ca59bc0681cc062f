/*
 * Adds a non-null boolean HasAccumulator column to the EggGraders table in Up and removes it in
 * Down, so Entity Framework Core can apply or roll back the change under this migration id.
 */
using Shared.Data.DbContexts;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20250701153004_AddHasAccumulatorToEggGrader")]
    public partial class AddHasAccumulatorToEggGrader : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The false default gives existing rows a value, which a non-nullable column needs
            // when it is added.
            migrationBuilder.AddColumn<bool>(
                name: "HasAccumulator",
                table: "EggGraders",
                type: "bit",
                nullable: false,
                defaultValue: false);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column loses any values stored in it.
            migrationBuilder.DropColumn(
                name: "HasAccumulator",
                table: "EggGraders");
        }
    }
}
