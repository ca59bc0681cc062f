/*
 * Removes the PackSpecId and LevelNumber columns from the PackSpecMaterials table, along with the
 * foreign key to PackSpecs and the index that used PackSpecId. Down puts both columns, the index
 * and the key back, but not their former values.
 */
using System;
using Shared.Data.DbContexts;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20250612104113_RemovePackSpecIdAndLevelNumberFromPackSpecMaterial")]
    public partial class RemovePackSpecIdAndLevelNumberFromPackSpecMaterial : Migration
    {
        /// <summary>
        /// Written as the exact inverse of Down: the foreign key and index go before the column
        /// they use, then both columns are dropped.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropForeignKey(
                name: "FK_PackSpecMaterials_PackSpecs_PackSpecId",
                table: "PackSpecMaterials");

            migrationBuilder.DropIndex(
                name: "IX_PackSpecMaterials_PackSpecId",
                table: "PackSpecMaterials");

            // Any values stored in this column and in LevelNumber are lost here, and Down cannot
            // bring them back.
            migrationBuilder.DropColumn(
                name: "PackSpecId",
                table: "PackSpecMaterials");

            migrationBuilder.DropColumn(
                name: "LevelNumber",
                table: "PackSpecMaterials");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
    {
            // The column is non-nullable, so existing rows need a default: each one gets
            // LevelNumber 0.
            migrationBuilder.AddColumn<int>(
                name: "LevelNumber",
                table: "PackSpecMaterials",
                type: "int",
                nullable: false,
                defaultValue: 0);

            // The column is nullable, so existing rows come back with no PackSpecs link, and the
            // foreign key added below accepts them.
            migrationBuilder.AddColumn<Guid>(
                name: "PackSpecId",
                table: "PackSpecMaterials",
                type: "uniqueidentifier",
                nullable: true);

            // The index is created before the key, in the reverse of Up's drop order.
            migrationBuilder.CreateIndex(
                name: "IX_PackSpecMaterials_PackSpecId",
                table: "PackSpecMaterials",
                column: "PackSpecId");

            migrationBuilder.AddForeignKey(
                name: "FK_PackSpecMaterials_PackSpecs_PackSpecId",
                table: "PackSpecMaterials",
                column: "PackSpecId",
                principalTable: "PackSpecs",
                principalColumn: "Id");
        }
    }
}
