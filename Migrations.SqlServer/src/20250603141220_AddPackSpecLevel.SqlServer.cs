/*
 * Schema migration for SQL Server that adds a level table under pack specs and lets each pack spec
 * material point at one level. Up first adds the nullable link column to PackSpecMaterials, then
 * creates PackSpecLevels, then builds the indexes, and adds the link foreign key last, because it
 * needs both the column and the new table's primary key.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20250603141220_AddPackSpecLevel")]
    public partial class AddPackSpecLevel : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing material rows stay valid with no level and need no default
            // value.
            migrationBuilder.AddColumn<Guid>(
                    name: "PackSpecLevelId",
                    table: "PackSpecMaterials",
                    type: "uniqueidentifier",
                    nullable: true);

            // Every level row has a soft-delete flag and creator and editor ids, and its link to a
            // pack spec may be null.
            migrationBuilder.CreateTable(
                name: "PackSpecLevels",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                    PackSpecId = table.Column<Guid>(type: "uniqueidentifier", nullable: true),
                    Level = table.Column<int>(type: "int", nullable: false),
                    CreatorId = table.Column<Guid>(type: "uniqueidentifier", nullable: true),
                    EditorId = table.Column<Guid>(type: "uniqueidentifier", nullable: true),
                    CreatedAt = table.Column<DateTime>(type: "datetime2", nullable: false),
                    UpdatedAt = table.Column<DateTime>(type: "datetime2", nullable: false),
                    IsDeleted = table.Column<bool>(type: "bit", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_PackSpecLevels", x => x.Id);
                    // NoAction means the database rejects deleting a pack spec that still has
                    // levels, rather than deleting or nulling them.
                    table.ForeignKey(
                        name: "FK_PackSpecLevels_PackSpecs_PackSpecId",
                        column: x => x.PackSpecId,
                        principalTable: "PackSpecs",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.NoAction);
                });

            // These two indexes on IsDeleted and UpdatedAt go on PackSpecWarehouses, a table this
            // migration does not otherwise change.
            migrationBuilder.CreateIndex(
                name: "IX_PackSpecWarehouses_IsDeleted",
                table: "PackSpecWarehouses",
                column: "IsDeleted");

            migrationBuilder.CreateIndex(
                name: "IX_PackSpecWarehouses_UpdatedAt",
                table: "PackSpecWarehouses",
                column: "UpdatedAt");

            // Indexes the new link column so joins from materials to levels avoid a full scan.
            migrationBuilder.CreateIndex(
                name: "IX_PackSpecMaterials_PackSpecLevelId",
                table: "PackSpecMaterials",
                column: "PackSpecLevelId");

            migrationBuilder.CreateIndex(
                name: "IX_PackSpecLevels_IsDeleted",
                table: "PackSpecLevels",
                column: "IsDeleted");

            migrationBuilder.CreateIndex(
                name: "IX_PackSpecLevels_PackSpecId",
                table: "PackSpecLevels",
                column: "PackSpecId");

            migrationBuilder.CreateIndex(
                name: "IX_PackSpecLevels_UpdatedAt",
                table: "PackSpecLevels",
                column: "UpdatedAt");

            // With no onDelete given, AddForeignKey uses NoAction, so a level that materials still
            // reference cannot be deleted.
            migrationBuilder.AddForeignKey(
                name: "FK_PackSpecMaterials_PackSpecLevels_PackSpecLevelId",
                table: "PackSpecMaterials",
                column: "PackSpecLevelId",
                principalTable: "PackSpecLevels",
                principalColumn: "Id");
        }
    }
}
