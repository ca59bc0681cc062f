/*
 * Reads Location rows for lists and pages. ApplyFilters turns a LocationFilter into Where clauses,
 * and GetAllAsync, GetCountAsync and GetPaginatedAsync each build a fresh no-tracking query, apply
 * that filter, then add the inherited search, DefaultOrder, string includes or paging as each
 * needs. GetCountAsync repeats the filter and search steps of GetPaginatedAsync, so a change to
 * one must go into the other.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.Common;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using Shared.Data.Filters;
using System.Linq.Expressions;

namespace Shared.DB.Repositories
{
    public class DBLocationRepository : DBBaseEntityRepository<Location>, ILocationRepository
    {
        public DBLocationRepository(AppDbContext dbContext) : base(dbContext)
        {
            SearchFields = [
                c => c.Name,
            ];

            DefaultOrder = [
                new(l => l.Name, SortDirection.Ascending)
            ];
        }

        /// <summary>
        /// Adds one Where clause per criterion that has a value, so criteria combine with AND; a
        /// null filter becomes an empty one, and with nothing set the query comes back unchanged.
        /// </summary>
        private IQueryable<Location> ApplyFilters(IQueryable<Location> query, LocationFilter filter)
        {
            filter ??= new LocationFilter();

            // The null-conditional makes a null list compare as false, so a null or empty Ids list
            // means no restriction; rows with a null Id never match.
            if (filter.Ids?.Count > 0)
            {
                query = query.Where(p => p.Id != null && filter.Ids.Contains(p.Id.Value));
            }

            if (filter.ParentId != null)
            {
                query = query.Where(p => p.ParentId == filter.ParentId);
            }

            if (filter.TypeId != null)
            {
                query = query.Where(p => p.TypeId == filter.TypeId);
            }

            // This and the HasStock check test the related LocationType through the Type
            // navigation, which EF Core translates into a join.
            if (filter.ProducesEggs.HasValue)
            {
                query = query.Where(p => p.Type.ProducesEggs == filter.ProducesEggs);
            }

            if (filter.HasStock.HasValue)
            {
                query = query.Where(p => p.Type.HasStock == filter.HasStock);
            }

            if (filter.CanReceiveEggs.HasValue)
            {
                query = query.Where(p => p.CanReceiveEggs == filter.CanReceiveEggs);
            }

            if (filter.CanStoreFinishedProducts.HasValue)
            {
                query = query.Where(p => p.CanStoreFinishedProducts == filter.CanStoreFinishedProducts);
            }

            if (filter.CanSupplyProductionComponents.HasValue)
            {
                query = query.Where(p => p.CanSupplyProductionComponents == filter.CanSupplyProductionComponents);
            }

            if (filter.IsRoot != null)
            {
                // True keeps only top-level locations with no parent; false keeps only children.
                query = filter.IsRoot == true
                    ? query.Where(l => l.ParentId == null)
                    : query.Where(l => l.ParentId != null);
            }

            if (filter.Active != null)
            {
                query = query.Where(p => p.Active == filter.Active);
            }

            if (filter.IsVirtual != null)
            {
                query = query.Where(p => p.IsVirtual == filter.IsVirtual);
            }

            // Removes the listed ids; because the check also requires a non-null Id, rows with a
            // null Id are dropped whenever this list is non-empty.
            if (filter.ExcludedIds?.Count > 0)
            {
                query = query.Where(p => p.Id != null && !filter.ExcludedIds.Contains(p.Id.Value));
            }

            return query;
        }

        public async Task<List<Location>> GetAllAsync(LocationFilter? filter = null, string[]? includes = null, bool includeDeleted = false)
        {
            // With no tracking the returned entities are detached from the context, so edits to
            // them are not saved unless they are attached or updated.
            var query = _dbSet.AsQueryable().AsNoTracking();

            if (filter != null)
            {
                query = ApplyFilters(query, filter);
            }

            query = ApplyOrderCriteria(query, DefaultOrder);

            if (includes != null)
            {
                foreach (var include in includes)
                {
                    query = query.Include(include);
                }
            }

            // IgnoreQueryFilters switches off every global query filter in this query, not only
            // one for deleted rows.
            if (includeDeleted)
            {
                query = query.IgnoreQueryFilters();
            }

            return await query.ToListAsync();
        }

        /// <summary>
        /// Counts the rows GetPaginatedAsync pages through, with the same filter and search.
        /// </summary>
        public async Task<int> GetCountAsync(string? search = null, LocationFilter? filter = null)
        {
            // Ordering, includes and paging are left out here, since none of them changes the
            // count.
            var query = _dbSet.AsQueryable().AsNoTracking();

            if (filter != null)
            {
                query = ApplyFilters(query, filter);
            }

            if (!string.IsNullOrWhiteSpace(search))
            {
                query = ApplySearch(query, search);
            }

            return await query.CountAsync();
        }

        public async Task<List<Location>> GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, LocationFilter? filter = null, string[]? includes = null)
        {
            var query = _dbSet.AsQueryable().AsNoTracking();

            if (filter != null)
            {
                query = ApplyFilters(query, filter);
            }

            if (includes != null)
            {
                foreach (var include in includes)
                {
                    query = query.Include(include);
                }
            }

            if (!string.IsNullOrWhiteSpace(search))
            {
                query = ApplySearch(query, search);
            }

            query = ApplyOrderCriteria(query, DefaultOrder);

            // Pages are 1-based: pageNumber 3 with pageSize 20 skips 40 rows and returns rows 41
            // to 60; ordering comes before Skip, so pages follow Name order.
            return await query
                .Skip(((pageNumber - 1) * pageSize))
                .Take(pageSize)
                .ToListAsync();
        }
    }
}
