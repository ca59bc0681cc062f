/*
 * Carrier repository that adds filtering, text search, default ordering and paging to the base
 * entity repository, plus lookups by code and VAT number. Every read starts from an untracked
 * query and then adds includes, search and the Active filter as asked. GetAllAsync and
 * GetPaginatedAsync both sort by name through the base ApplyOrderCriteria. GetCountAsync and
 * GetPaginatedAsync apply the same search and filter, so a page and its total agree.
 */
using Microsoft.EntityFrameworkCore;

using Shared.Data.Common;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.DB.Interfaces;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;



namespace Shared.DB.Repositories;
public class DBCarrierRepository : DBBaseEntityRepository<Carrier>, ICarrierRepository {
    public DBCarrierRepository(AppDbContext dbContext) : base(dbContext) {
        // Code, VAT number and name are the fields listed for the base search.
        SearchFields = [
                p => p.Code,
                p => p.VatNumber,
                p => p.Name,
            ];

        // Name ascending is the order GetAllAsync and GetPaginatedAsync apply.
        DefaultOrder = [
            new(c => c.Name, SortDirection.Ascending),
        ];
    }

    /// <summary>
    /// A null filter or a null Active value leaves the query unchanged; otherwise only carriers
    /// whose Active equals the flag remain.
    /// </summary>
    private IQueryable<Carrier> ApplyFilters(IQueryable<Carrier> query, CarrierFilter? filter) {
        if (filter != null) {
            if (filter.Active.HasValue) {
                query = query.Where(p => p.Active == filter.Active);
            }
        }
        return query;
    }

    public async Task<List<Carrier>> GetAllAsync(CarrierFilter? filter = null, string[]? includes = null, bool includeDeleted = false) {
        var query = _dbSet.AsQueryable()
            .AsNoTracking();

        if (includes != null) {
            foreach (var include in includes) {
                query = query.Include(include);
            }
        }

        if (filter != null) {
            query = ApplyFilters(query, filter);
        }

        // Removing the context's model-level query filters is how includeDeleted takes effect; it
        // runs after ApplyFilters, whose own Where is not affected.
        if (includeDeleted) { query = query.IgnoreQueryFilters(); }
        query = ApplyOrderCriteria(query, DefaultOrder);

        return await query.ToListAsync();
    }


    /// <summary>
    /// Counts the rows GetPaginatedAsync pages through, with the same search and filter.
    /// </summary>
    public async Task<int> GetCountAsync(string? search = null, CarrierFilter? filter = null) {
        var query = _dbSet.AsQueryable()
            .AsNoTracking();

        if (!string.IsNullOrWhiteSpace(search)) {
            query = ApplySearch(query, search);
        }

        if (filter != null) {
            query = ApplyFilters(query, filter);
        }

        return await query.CountAsync();
    }


    public async Task<List<Carrier>> GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, CarrierFilter? filter = null, string[]? includes = null) {

        var query = _dbSet.AsQueryable()
            .AsNoTracking();

        if (includes != null) {
            foreach (var include in includes) {
                query = query.Include(include);
            }
        }

        if (!string.IsNullOrWhiteSpace(search)) {
            query = ApplySearch(query, search);
        }

        if (filter != null) {
            query = ApplyFilters(query, filter);
        }

        query = ApplyOrderCriteria(query, DefaultOrder); // Always sort via DB

        // Pages are 1-based: page 3 with size 20 skips 40 rows and takes the next 20.
        return await query
           .Skip((pageNumber - 1) * pageSize)
           .Take(pageSize)
           .ToListAsync();
    }


    /// <summary>
    /// Exact match on Code that returns null when nothing matches; the query has no ordering, so
    /// when several rows share a code the one returned is not fixed.
    /// </summary>
    public async Task<Carrier?> FindByCodeAsync(string code, string[]? includes = null) {
        var query = _dbSet.AsQueryable().AsNoTracking();

        query = query.Where(entity => entity.Code == code);

        if (includes != null) {
            foreach (var include in includes) {
                query = query.Include(include);
            }
        }

        return await query.FirstOrDefaultAsync();
    }

    /// <summary>
    /// Same pattern as FindByCodeAsync, matching VatNumber exactly.
    /// </summary>
    public async Task<Carrier?> FindByVatNumberAsync(string vatNumber, string[]? includes = null) {
        var query = _dbSet.AsQueryable().AsNoTracking();

        query = query.Where(entity => entity.VatNumber == vatNumber);

        if (includes != null) {
            foreach (var include in includes) {
                query = query.Include(include);
            }
        }

        return await query.FirstOrDefaultAsync();
    }



}
