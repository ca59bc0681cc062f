/*
 * Gives every egg grader row its own virtual warehouse location and links it through
 * VirtualLocationId when migrating up, and undoes those links and locations when migrating down.
 * Both directions use SqlKata queries built from the query factory and transaction that
 * SqlKataManager provides, rather than migrationBuilder operations.
 */
using System;
using System.Linq;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.Data.Managers;
using SqlKata;
using SqlKata.Execution;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations;

[DbContext(typeof(AppDbContext))]
[Migration("20251006154149_BackfillEggGraderVirtualLocations")]
public partial class BackfillEggGraderVirtualLocations : Migration {
    protected override void Up(MigrationBuilder migrationBuilder) {
        var queryFactory = SqlKataManager.GetQueryFactory();
        // Every query below passes this transaction, so they all run in the same unit of work.
        var transaction = SqlKataManager.GetTransaction();

        // All graders are read up front; with zero graders, nothing is inserted or updated.
        foreach (var grader in queryFactory.Query("EggGraders").Get(transaction)) {
            // Create a VirtualLocation (Warehouse type) for each grader
            var virtualLocationId = Guid.NewGuid();

            // The location takes the grader's name, timestamps and IsDeleted flag, so a
            // soft-deleted grader gets a soft-deleted location.
            var virtualLocation = new {
                Id = virtualLocationId,
                Name = $"{grader.Name}",
                Description = string.Empty,
                LocationTypeId = LocationType.WarehouseId,
                IsVirtual = true,
                CanStoreDuck = true,
                CanStoreEgg = true,
                CanStoreFeed = false,
                CanStoreMedicine = false,
                Address = string.Empty,
                City = string.Empty,
                Country = string.Empty,
                Phone = string.Empty,
                Email = string.Empty,
                IsActive = true,
                CreatedAt = grader.CreatedAt,
                UpdatedAt = grader.UpdatedAt,
                IsDeleted = grader.IsDeleted
            };

            // Inserting before the update below means the grader only ever references a Location
            // row that already exists.
            queryFactory.Query("Locations").Insert(
                virtualLocation,
                transaction);

            // The Id filter limits the update to this grader; without it, every grader would get
            // this location.
            Query graderQuery = queryFactory.Query("EggGraders")
                .Where("Id", grader.Id);
            graderQuery
                .Update(
                    new {
                        VirtualLocationId = virtualLocationId
                    },
                    transaction);
        }
    }

    protected override void Down(MigrationBuilder migrationBuilder) {
        var queryFactory = SqlKataManager.GetQueryFactory();
        var transaction = SqlKataManager.GetTransaction();

        // Get all EggGraders that have virtual locations
        var virtualLocationIds = queryFactory.Query("EggGraders")
            .WhereNotNull("VirtualLocationId")
            .Select("VirtualLocationId")
            .Get(transaction)
            .Select(v => (Guid)v.VirtualLocationId)
            .ToList();

        // With no linked graders there is nothing to undo. Otherwise the ids are collected first
        // because the unfiltered update below clears VirtualLocationId on every grader, and the
        // delete still needs them.
        if (!virtualLocationIds.Any())
            return;

        // Remove virtual location references from EggGraders
        queryFactory.Query("EggGraders")
            .Update(
                new {
                    VirtualLocationId = (Guid?)null
                },
                transaction);

        // Delete the virtual location records
        queryFactory.Query("Locations")
            .WhereIn("Id", virtualLocationIds)
            .Delete(transaction);
    }
}
