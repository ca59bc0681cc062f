/*
 * Repository for suppliers that layers supplier-specific filtering, counting and paging over the
 * base entity repository. The private ApplyFilters narrows a query by a SupplierFilter.
 * GetAllAsync, GetCountAsync and GetPaginatedAsync each build a fresh untracked query from _dbSet,
 * then add includes, search and filters in turn. GetCountAsync and GetPaginatedAsync apply the
 * same search and filter steps, so a count taken with the same arguments matches the rows paged
 * through. Search covers VAT number, name, address, city and postal code, and the default order is
 * Name ascending.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.Common;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.DB.Interfaces;
using Shared.DB.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace Shared.DB.Repositories
{
    public class DBSupplierRepository : DBBaseEntityRepository<Supplier>, ISupplierRepository
    {
        public DBSupplierRepository(AppDbContext dbContext) : base(dbContext)
        {
            SearchFields = [ s => s.VatNumber, s => s.Name, s => s.Address, s => s.City, s => s.PostalCode ];
            DefaultOrder = [new OrderCriterion<Supplier>(s => s.Name, SortDirection.Ascending)];
        }

        /// <summary>
        /// Adds one Where clause per set criterion, so all set criteria must hold together. A null
        /// filter, or a filter with every field null, leaves the query unchanged.
        /// </summary>
        private IQueryable<Supplier> ApplyFilters(IQueryable<Supplier> query, SupplierFilter? filter)
        {
            if (filter != null)
            {
                if (filter.Active.HasValue)
                {
                    query = query.Where(p => p.Active == filter.Active);
                }

                // Filter for eggs suppliers (those that have egg products as supplier product types)
                if (filter.SuppliesEggs == true)
                {
                    // SuppliesEggs true keeps suppliers with at least one linked product type
                    // whose code is "rawegg". Links with no ProductType loaded or set are ignored.
                    // A null SuppliesEggs adds no condition.
                    query = query.Where(p => p.SupplierProductTypes != null && p.SupplierProductTypes.Any(spt => spt.ProductType != null && spt.ProductType.Code == "rawegg"));
                }
                else if (filter.SuppliesEggs == false)
                {
                    // The exact negation of the true case: a supplier with no product type links,
                    // or a null collection, counts as not supplying eggs.
                    query = query.Where(p => p.SupplierProductTypes == null || !p.SupplierProductTypes.Any(spt => spt.ProductType != null && spt.ProductType.Code == "rawegg"));
                }
                // An empty ID list is treated like null and filters nothing. Otherwise a supplier
                // matches when any of its links points to any listed product type, so IDs [A, B]
                // keep suppliers linked to A, to B or to both.
                if (filter.ProductTypeIds != null && filter.ProductTypeIds.Any())
                {
                    query = query.Where(p => p.SupplierProductTypes != null && p.SupplierProductTypes.Any(spt => spt.ProductTypeId != null && filter.ProductTypeIds.Contains(spt.ProductTypeId.Value)));
                }
                // HasLayingHouses filter
                if (filter.HasLayingHouses.HasValue)
                {
                    // True keeps suppliers with at least one laying house link, and false keeps
                    // those with none, a null collection included.
                    if (filter.HasLayingHouses.Value)
                    {
                        query = query.Where(p => p.SupplierLayingHouses != null && p.SupplierLayingHouses.Any());
                    }
                    else
                    {
                        query = query.Where(p => p.SupplierLayingHouses == null || !p.SupplierLayingHouses.Any());
                    }
                }
            }
            return query;
        }

        /// <summary>
        /// Returns every matching supplier, with no search and no paging, sorted by the default
        /// order.
        /// </summary>
        public async Task<List<Supplier>> GetAllAsync(SupplierFilter? filter = null, string[]? includes = null, bool includeDeleted = false)
        {
            var query = _dbSet.AsNoTracking().AsQueryable();
            if (includes != null)
            {
                foreach (var include in includes)
                {
                    query = query.Include(include);
                }
            }
            if (filter != null)
            {
                query = ApplyFilters(query, filter);
            }
            if (includeDeleted)
            {
                // IgnoreQueryFilters switches off all global query filters configured for the
                // entity, not only a deleted-row filter. It applies to the whole query regardless
                // of where it is added.
                query = query.IgnoreQueryFilters();
            }
            // Sorting after filtering gives a result ordered by supplier name ascending.
            query = ApplyOrderCriteria(query, DefaultOrder);
            var entities = await query.ToListAsync();
            return entities;
        }

        /// <summary>
        /// Counts the rows GetPaginatedAsync pages through, with the same search and filter.
        /// </summary>
        public async Task<int> GetCountAsync(string? search = null, SupplierFilter? filter = null)
        {
            var query = _dbSet.AsNoTracking().AsQueryable();
            if (!string.IsNullOrWhiteSpace(search))
            {
                // Blank or whitespace-only search text adds no search condition.
                query = ApplySearch(query, search);
            }
            if (filter != null)
            {
                query = ApplyFilters(query, filter);
            }
            return await query.CountAsync();
        }

        /// <summary>
        /// pageNumber starts at 1, and the rows are filtered and ordered by name before paging.
        /// </summary>
        public async Task<List<Supplier>> GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, SupplierFilter? filter = null, string[]? includes = null)
        {
            var query = _dbSet.AsNoTracking().AsQueryable();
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
            if (filter != null)
            {
                query = ApplyFilters(query, filter);
            }
            query = ApplyOrderCriteria(query, DefaultOrder);
            // Example: pageNumber 3 and pageSize 20 skip 40 rows and take rows 41 to 60. A page
            // past the end returns an empty list.
            var entities = await query.Skip((pageNumber - 1) * pageSize).Take(pageSize).ToListAsync();
            return entities;
        }

        /// <summary>
        /// Returns the first untracked supplier whose Code equals the given value, or null when
        /// none does. Includes are navigation path strings.
        /// </summary>
        public async Task<Supplier?> FindByCodeAsync(string code, string[]? includes = null)
        {
            var query = _dbSet.AsNoTracking().AsQueryable();
            query = query.Where(entity => entity.Code == code);
            if (includes != null)
            {
                foreach (var include in includes)
                {
                    query = query.Include(include);
                }
            }
            var entity = await query.FirstOrDefaultAsync();
            return entity;
        }
    }
}
