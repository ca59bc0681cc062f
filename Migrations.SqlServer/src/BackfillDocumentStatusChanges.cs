/*
 * Backfills a status-change history: for each document with no status-change row yet, it inserts
 * one recording the document's current status as set by its creator at creation time.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;
using Shared.Data.Managers;
using SqlKata.Execution;

namespace Migrations.SqlServer.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20250801110920_BackfillDocumentStatusChanges")]
    public partial class BackfillDocumentStatusChanges : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            var db = SqlKataManager.GetQueryFactory();
            // Every read and insert below passes this same transaction.
            var transaction = SqlKataManager.GetTransaction();

            // Loads every document row into memory at once before any insert.
            var documents = db.Query("Documents").Get(transaction);

            foreach (var document in documents)
            {
                var exists = db.Query("DocumentStatusChanges")
                    .Where("DocumentId", (Guid)document.Id)
                    .FirstOrDefault(transaction);

                // Any existing row for the document counts, so rerunning skips documents already
                // backfilled.
                if (exists == null)
                {
                    // ChangedAt, CreatedAt and UpdatedAt all take the document's CreatedAt, and
                    // IsDeleted is copied so deleted documents get deleted history rows.
                    db.Query("DocumentStatusChanges").Insert(new Dictionary<string, object>
                    {
                        { "Id", Guid.NewGuid() },
                        { "DocumentId", document.Id },
                        { "NewDocumentStatusId", document.DocumentStatusId },
                        { "ChangedAt", document.CreatedAt },
                        { "ChangedByUserId", document.CreatedByUserId },
                        { "CreatedAt", document.CreatedAt },
                        { "UpdatedAt", document.CreatedAt },
                        { "IsDeleted", document.IsDeleted }
                    }, transaction);
                }
            }
        }
    }
}
