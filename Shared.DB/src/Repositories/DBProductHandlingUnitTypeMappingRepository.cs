/*
 * Lists product–handling-unit-type mappings as an untracked list. GetAllAsync sends the query
 * through ApplyFilters, which copes with a null filter itself, then adds any navigation paths
 * given by name. When asked, it lifts the context's global query filters before the query runs.
 * Nothing is ordered or paged.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using Shared.Data.DbContexts;
using System.Linq;
using System.Linq.Expressions;
using Shared.Data.Filters;

namespace Shared.DB.Repositories;
/// <summary>
/// Repository for product–handling-unit-type mappings; no search fields, so lookups go through the
/// filter.
/// </summary>
public class DBProductHandlingUnitTypeMappingRepository : DBBaseEntityRepository<ProductHandlingUnitTypeMapping>, IProductHandlingUnitTypeMappingRepository
{
    protected sealed override Expression<Func<ProductHandlingUnitTypeMapping, object>>[] SearchFields { get; init; }

    public DBProductHandlingUnitTypeMappingRepository(AppDbContext dbContext) : base(dbContext)
    {
        SearchFields = Array.Empty<Expression<Func<ProductHandlingUnitTypeMapping, object>>>();
    }

    /// <summary>
    /// Narrows by ProductId only when it has a value; an empty filter leaves the query unchanged.
    /// </summary>
    private IQueryable<ProductHandlingUnitTypeMapping> ApplyFilters(IQueryable<ProductHandlingUnitTypeMapping> query, ProductHandlingUnitTypeMappingFilter? filter)
    {
        if (filter is null) return query;

        if (filter.ProductId.HasValue)
        {
            query = query.Where(p => p.ProductId == filter.ProductId);
        }

        return query;
    }

    public async Task<List<ProductHandlingUnitTypeMapping>> GetAllAsync(ProductHandlingUnitTypeMappingFilter? filter = null, string[]? includes = null, bool includeDeleted = false)
    {
        var query = _dbSet.AsQueryable().AsNoTracking();

        // No null check is needed here, because ApplyFilters returns the query unchanged for a
        // null filter.
        query = ApplyFilters(query, filter);

        if (includes is not null)
        {
            foreach (var include in includes)
            {
                query = query.Include(include);
            }
        }

        if (includeDeleted)
        {
            // This drops every global query filter defined for this entity in the context,
            // whatever it checks, and not just one for deleted rows.
            query = query.IgnoreQueryFilters();
        }

        // With no filter this loads every mapping in a single list.
        return await query.ToListAsync();
    }

}
