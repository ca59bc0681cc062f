/*
 * Entity Framework Core migration that seeds one row into the LocationTypes table: the
 * packing_centre type, flagged as a system type that is not a root, holds no stock and does not
 * produce eggs.
 */
namespace Migrations.SqlServer.Data.Migrations
{
    using System;

    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Microsoft.EntityFrameworkCore.Migrations;

    using Shared.Data.DbContexts;

    [DbContext(typeof(AppDbContext))]
    [Migration("20250711160609_InsertPackingCentreLocationType")]
    public partial class InsertPackingCentreLocationType : Migration
    {
        /// <summary>
        /// The Id is a fixed Guid rather than a generated one, so every database that applies this
        /// migration gets the same key for the row.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Values match columns by position, so both arrays must keep the same order and
            // length. The audit timestamps get DateTime's default (its minimum value), and the
            // user ids are null.
            migrationBuilder.InsertData(
               "LocationTypes",
               columns: new[] { "Id", "Code", "CreatedAt", "CreatedByUserId", "HasStock", "IsDeleted", "IsRoot", "IsSystem", "Name", "ProducesEggs", "UpdatedAt", "UpdatedByUserId" },
               values: new object[]
                {
                   Guid.Parse("1ffe4ebb-001e-4f62-84ae-466665ff6620"),
                   "packing_centre",
                   default(DateTime),
                   default(Guid?),
                   false,
                   false,
                   false,
                   true,
                   "Armazém Stock",
                   false,
                   default(DateTime),
                   default(Guid?)
                });
        }
    }
}
