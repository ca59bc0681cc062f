/*
 * Seeds one row into the Locations table when this migration is applied. The row is an active,
 * virtual location coded PRODUCTION that can receive eggs, store finished products and supply
 * production components.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

namespace Migrations.SqlServer.Data.Migrations;

[DbContext(typeof(AppDbContext))]
[Migration("20250806152852_InsertProductionLocation")]
public partial class InsertProductionLocation : Migration
{
    /// <summary>
    /// The Id is a fixed Guid, so the row gets the same key in every database that applies this
    /// migration.
    /// </summary>
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // Values pair with columns by position. CountryId, ParentId and both user ids are null,
        // and both timestamps hold DateTime's minimum value instead of the current time.
        migrationBuilder.InsertData(
            table: "Locations",
            columns: new[] { "Id", "Active", "Address", "CanReceiveEggs", "CanStoreFinishedProducts", "CanSupplyProductionComponents", "City", "Code", "CountryId", "CreatedAt", "CreatedByUserId", "EggProducerCode", "IsDeleted", "IsVirtual", "Name", "PackingCentreCode", "ParentId", "PostalCode", "TypeId", "UpdatedAt", "UpdatedByUserId" },
            values: new object[] { new Guid("cf23bb1b-da20-4031-9cca-6b95a7a713a6"), true, "", true, true, true, "", "PRODUCTION", null, new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null, "", false, true, "Produção", "", null, "", new Guid("12f4180f-9b24-4907-a56e-e5497ac639ce"), new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified), null });
    }
}
