/*
 * Reads Document rows for listing, counting, paging, lookup by barcode or related document,
 * numbering, sync by update time, and stepping first/last/next/previous through a document type
 * and series. Each method starts a fresh query on the inherited _dbSet, narrows it with optional
 * criteria, adds the Include paths named in the includes array, and runs one async EF Core call.
 * Row-returning queries use AsNoTracking, so the entities come back detached from AppDbContext.
 * The search, ordering and FindByIdAsync helpers come from the base repository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Shared.Data.Common;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.DB.Interfaces;

namespace Shared.DB.Repositories
{
    public class DBDocumentRepository : DBBaseEntityRepository<Document>, IDocumentRepository
    {
        /// <summary>
        /// Sets the base members this repository relies on: an empty SearchFields array and a
        /// DefaultOrder of type code, series code, then number, all ascending.
        /// GetPaginatedOfTypeAndSeriesAsync uses DefaultOrder to keep its pages stable.
        /// </summary>
        public DBDocumentRepository(AppDbContext dbContext) : base(dbContext)
        {
            SearchFields = [];

            DefaultOrder =
            [
                new OrderCriterion<Document>(d => d.DocumentTypeCode, SortDirection.Ascending),
                new OrderCriterion<Document>(d => d.SeriesCode, SortDirection.Ascending),
                new OrderCriterion<Document>(d => d.Number, SortDirection.Ascending),
            ];
        }

        /// <summary>
        /// Each non-null filter property adds its own Where, and the conditions combine with AND. A
        /// null filter, or one with every property null, returns the query unchanged.
        /// </summary>
        private IQueryable<Document> ApplyFilters(IQueryable<Document> query, DocumentFilter filter)
        {
            if (filter == null) return query;

            // An empty Ids collection matches nothing, because Contains is false for every row.
            // Documents whose Id is null are always excluded.
            if (filter.Ids != null) query = query.Where(p => p.Id != null && filter.Ids.Contains(p.Id.Value));
            if (filter.DocumentTypeId != null) query = query.Where(p => p.DocumentTypeId == filter.DocumentTypeId);
            if (filter.DocumentStatusId != null) query = query.Where(p => p.DocumentStatusId == filter.DocumentStatusId);
            if (filter.SeriesId != null) query = query.Where(p => p.SeriesId == filter.SeriesId);
            if (filter.OriginLocationId != null) query = query.Where(p => p.OriginLocationId == filter.OriginLocationId);
            if (filter.DestinationLocationId != null) query = query.Where(p => p.DestinationLocationId == filter.DestinationLocationId);
            if (filter.SupplierId != null) query = query.Where(p => p.SupplierId == filter.SupplierId);
            if (filter.CustomerId != null) query = query.Where(p => p.CustomerId == filter.CustomerId);
            // Compares calendar days only, so a document stamped late in the evening matches a
            // filter value holding midnight of the same day.
            if (filter.Date != null) query = query.Where(p => p.Date.Date == filter.Date.Value.Date);
            // The lower bound is inclusive by day. Documents with no promised delivery date never
            // match.
            if (filter.MinPromisedDeliveryDate != null) query = query.Where(p => p.PromisedDeliveryDate != null && p.PromisedDeliveryDate.Value.Date >= filter.MinPromisedDeliveryDate.Value.Date);
            // Keeps a document if any of its lines points at one of the given origin documents. A
            // document with several matching lines is still returned once.
            if (filter.OriginDocumentIds != null) query = query.Where(d => d.DocumentLines != null && d.DocumentLines.Any(l => l.OriginDocumentId != null && filter.OriginDocumentIds.Contains(l.OriginDocumentId.Value)));

            return query;
        }

        /// <summary>
        /// No ordering is applied, so rows come back in whatever order the database returns them.
        /// </summary>
        public async Task<List<Document>> GetAllAsync(DocumentFilter? filter = null, string[]? includes = null, bool includeDeleted = false)
        {
            IQueryable<Document> query = _dbSet.AsQueryable().AsNoTracking();

            if (filter != null) query = ApplyFilters(query, filter);
            if (includes != null) foreach (string include in includes) query = query.Include(include);
            // IgnoreQueryFilters turns off every global query filter configured for Document, so
            // rows those filters would hide are returned as well.
            if (includeDeleted) query = query.IgnoreQueryFilters();

            return await query.ToListAsync();
        }

        /// <summary>
        /// Uses the same filter and includeDeleted handling as GetAllAsync, but returns only the
        /// number of matching rows.
        /// </summary>
        public async Task<int> GetCountAsync(DocumentFilter? filter = null, string[]? includes = null, bool includeDeleted = false)
        {
            IQueryable<Document> query = _dbSet.AsQueryable().AsNoTracking();

            if (filter != null) query = ApplyFilters(query, filter);
            if (includes != null) foreach (string include in includes) query = query.Include(include);
            if (includeDeleted) query = query.IgnoreQueryFilters();

            return await query.CountAsync();
        }

        /// <summary>
        /// Applies the same type, series and search narrowing as GetPaginatedOfTypeAndSeriesAsync,
        /// so the count matches the set being paged. A null id leaves that criterion out, and a
        /// blank search is ignored.
        /// </summary>
        public async Task<int> GetCountOfTypeAndSeriesAsync(Guid? documentTypeId, Guid? seriesId, string? search = null)
        {
            IQueryable<Document> query = _dbSet.AsQueryable().AsNoTracking();
            if (documentTypeId != null) query = query.Where(d => d.DocumentTypeId == documentTypeId);
            if (seriesId != null) query = query.Where(d => d.SeriesId == seriesId);
            if (!string.IsNullOrWhiteSpace(search)) query = ApplySearch(query, search);

            return await query.CountAsync();
        }

        public async Task<List<Document>> GetPaginatedOfTypeAndSeriesAsync(Guid? documentTypeId, Guid? seriesId, int pageNumber, int pageSize, string? search = null, string[]? includes = null)
        {
            IQueryable<Document> query = _dbSet.AsQueryable().AsNoTracking();
            if (documentTypeId != null) query = query.Where(d => d.DocumentTypeId == documentTypeId);
            if (seriesId != null) query = query.Where(d => d.SeriesId == seriesId);
            if (!string.IsNullOrWhiteSpace(search)) query = ApplySearch(query, search);

            // A null includes array is replaced by an empty one, so no null check is needed here.
            foreach (string include in includes ?? []) query = query.Include(include);
            // Ordering has to come before Skip/Take, or the rows that fall on each page could vary
            // between calls.
            query = ApplyOrderCriteria(query, DefaultOrder);

            // pageNumber is 1-based. For example, page 3 with pageSize 20 skips 40 rows and takes
            // the next 20.
            return await query.Skip((pageNumber - 1) * pageSize).Take(pageSize).ToListAsync();
        }

        public async Task<Document?> FindByBarcodeAsync(string barcode, string[]? includes = null)
        {
            IQueryable<Document> query = _dbSet.AsNoTracking();
            if (includes != null) foreach (string include in includes) query = query.Include(include);

            // No ordering is applied, so if several documents share a barcode, which one is
            // returned is not defined.
            return await query.FirstOrDefaultAsync(d => d.Barcode == barcode);
        }

        public async Task<Document?> FindByRelatedDocumentIdAsync(Guid id, string[]? includes = null)
        {
            IQueryable<Document> query = _dbSet.AsNoTracking();
            if (includes != null) foreach (string include in includes) query = query.Include(include);

            return await query.FirstOrDefaultAsync(d => d.RelatedDocumentId == id);
        }

        /// <summary>
        /// Returns the highest-numbered document of the type and series whose Date falls on the
        /// same calendar day as date. It returns null when that day has none.
        /// </summary>
        public async Task<Document?> GetLastOfDate(Guid typeId, Guid seriesId, DateTime date)
        {
            Document? currentEntity = await _dbSet
                .AsNoTracking()
                .Where(d => d.DocumentTypeId == typeId)
                .Where(d => d.SeriesId == seriesId)
                .Where(d => d.Date.Date == date.Date)
                .OrderByDescending(d => d.Number)
                .FirstOrDefaultAsync();

            return currentEntity;
        }

        /// <summary>
        /// Casting Number to int? lets MaxAsync return null for an empty set instead of throwing,
        /// and ?? then turns that into 0. A series with documents numbered 1, 2 and 7 gives 7.
        /// </summary>
        public async Task<int> GetMaxNumberAsync(Guid typeId, Guid seriesId)
        {
            int max = await _dbSet
                .Where(d => d.DocumentTypeId == typeId)
                .Where(d => d.SeriesId == seriesId)
                .MaxAsync(d => (int?)d.Number) ?? 0;

            return max;
        }

        public async Task<DateTime?> GetLastDateAsync(Guid? documentTypeId, Guid? seriesId)
        {
            IQueryable<Document> query = _dbSet.AsQueryable();
            if (documentTypeId != null) query = query.Where(d => d.DocumentTypeId == documentTypeId);
            if (seriesId != null) query = query.Where(d => d.SeriesId == seriesId);

            // Returns null when no rows match. A null type or series id means that criterion is
            // not applied.
            DateTime? result = await query.MaxAsync(d => (DateTime?)d.Date);
            return result;
        }

        /// <summary>
        /// Gives the latest UpdatedAt across the selected documents, or null if none match. With
        /// includeDeleted set, rows hidden by the global query filters also count toward the
        /// maximum.
        /// </summary>
        public async Task<DateTime?> GetLastUpdatedAtAsync(Guid? seriesId = null, Guid? destinationLocationId = null, bool includeDeleted = false)
        {
            IQueryable<Document> query = _dbSet.AsQueryable();
            if (seriesId != null) query = query.Where(d => d.SeriesId == seriesId);
            if (destinationLocationId != null) query = query.Where(d => d.DestinationLocationId == destinationLocationId);
            if (includeDeleted) query = query.IgnoreQueryFilters();

            DateTime? result = await query.MaxAsync(d => (DateTime?)d.UpdatedAt);
            return result;
        }

        public async Task<List<Document>> GetUpdatedSinceAsync(DateTime dateTime, Guid? seriesId, Guid? destinationLocationId = null, string[]? includes = null, bool includeDeleted = false)
        {
            IQueryable<Document> query = _dbSet.AsQueryable().AsNoTracking();

            // The bound is inclusive, so a document updated exactly at dateTime is returned again
            // on the next call that passes this same value.
            query = query.Where(entity => entity.UpdatedAt >= dateTime);
            if (seriesId != null) query = query.Where(entity => entity.SeriesId == seriesId);
            if (destinationLocationId != null) query = query.Where(d => d.DestinationLocationId == destinationLocationId);
            if (includes != null) foreach (string include in includes) query = query.Include(include);
            if (includeDeleted) query = query.IgnoreQueryFilters();

            return await query.ToListAsync();
        }

        /// <summary>
        /// Picks the lowest Number within the type and series, or null if that pair has no
        /// documents.
        /// </summary>
        public async Task<Document?> GetFirstAsync(Guid documentTypeId, Guid seriesId, List<OrderCriterion<Document>>? orderCriteria = null, string[]? includes = null)
        {
            IQueryable<Document> query = _dbSet.AsQueryable().AsNoTracking().Where(d => d.DocumentTypeId == documentTypeId && d.SeriesId == seriesId);
            if (includes != null) foreach (string include in includes) query = query.Include(include);

            Document? firstEntity = await query.OrderBy(d => d.Number).FirstOrDefaultAsync();
            return firstEntity;
        }

        /// <summary>
        /// Picks the highest Number within the type and series, or null if that pair has no
        /// documents.
        /// </summary>
        public async Task<Document?> GetLastAsync(Guid documentTypeId, Guid seriesId, List<OrderCriterion<Document>>? orderCriteria = null, string[]? includes = null)
        {
            IQueryable<Document> query = _dbSet.AsQueryable().AsNoTracking().Where(d => d.DocumentTypeId == documentTypeId && d.SeriesId == seriesId);
            if (includes != null) foreach (string include in includes) query = query.Include(include);

            Document? lastEntity = await query.OrderByDescending(d => d.Number).FirstOrDefaultAsync();
            return lastEntity;
        }

        /// <summary>
        /// Loads the current document only to read its Number; an unknown currentId returns null.
        /// The type and series come from the arguments, not from the current document. With numbers
        /// 3, 5 and 8 and the current document at 5, the result is the document numbered 8.
        /// </summary>
        public async Task<Document?> GetNextAsync(Guid documentTypeId, Guid seriesId, Guid currentId, List<OrderCriterion<Document>>? orderCriteria = null, string[]? includes = null)
        {
            Document? currentEntity = await FindByIdAsync(currentId);
            if (currentEntity == null) return null;

            IQueryable<Document> query = _dbSet.AsQueryable().AsNoTracking()
                .Where(d => d.DocumentTypeId == documentTypeId && d.SeriesId == seriesId && d.Number > currentEntity.Number);
            if (includes != null) foreach (string include in includes) query = query.Include(include);

            Document? nextEntity = await query.OrderBy(d => d.Number).FirstOrDefaultAsync();
            return nextEntity;
        }

        public async Task<Document?> GetPreviousAsync(Guid documentTypeId, Guid seriesId, Guid currentId, List<OrderCriterion<Document>>? orderCriteria = null, string[]? includes = null)
        {
            // Mirrors GetNextAsync: it returns null for an unknown currentId and otherwise finds
            // the nearest lower Number. With numbers 3, 5 and 8 and the current document at 5, it
            // returns the document numbered 3.
            Document? currentEntity = await FindByIdAsync(currentId);
            if (currentEntity == null) return null;

            IQueryable<Document> query = _dbSet.AsQueryable().AsNoTracking();
            if (includes != null) foreach (string include in includes) query = query.Include(include);

            // Sorting descending and taking the first row gives the closest smaller Number rather
            // than the smallest one.
            Document? nextEntity = await query
                .Where(d => d.DocumentTypeId == documentTypeId && d.SeriesId == seriesId && d.Number < currentEntity.Number)
                .OrderByDescending(d => d.Number)
                .FirstOrDefaultAsync();

            return nextEntity;
        }
    }
}
