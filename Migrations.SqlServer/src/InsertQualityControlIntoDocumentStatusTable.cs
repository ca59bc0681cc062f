/*
 * Entity Framework Core migration that, when applied, seeds one new status row with the code
 * "quality_control" into the DocumentStatuses table. The DbContext and Migration attributes tie it
 * to AppDbContext and set its place in the migration order.
 */
#nullable disable

using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace Migrations.SqlServer.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20250521113745_InsertQualityControlIntoDocumentStatusTable")]
    public partial class InsertQualityControlIntoDocumentStatusTable : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The Id is a fixed Guid literal, so every database gets the same key. Both timestamps
            // are the earliest DateTime value (year 1), and both user columns are null.
            migrationBuilder.InsertData(
                table: "DocumentStatuses",
                columns: new[] { "Id", "Code", "CreatedAt", "CreatedByUserId", "Description", "IsDeleted", "UpdatedAt", "UpdatedByUserId" },
                values: new object[] { new System.Guid("00e19279-ed4f-48aa-a1fb-0788f65a3ead"), "quality_control", new System.DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "Controlo de Qualidade", false, new System.DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null });
        }
    }
}
