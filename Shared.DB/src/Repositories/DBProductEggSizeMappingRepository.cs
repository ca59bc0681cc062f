/*
 * Repository for ProductEggSizeMapping rows with no search fields. GetByProductIdAsync returns the
 * mappings of one product. GetAllAsync builds an untracked query and, when a filter is given,
 * narrows it by product and egg size through the private ApplyFilters. It then adds includes and
 * can lift the model's global query filters before running.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using Shared.Data.DbContexts;
using System.Linq;
using System.Linq.Expressions;
using Shared.Data.Filters;

namespace Shared.DB.Repositories;
public class DBProductEggSizeMappingRepository : DBBaseEntityRepository<ProductEggSizeMapping>, IProductEggSizeMappingRepository
{
    protected sealed override Expression<Func<ProductEggSizeMapping, object>>[] SearchFields { get; init; }

    public DBProductEggSizeMappingRepository(AppDbContext dbContext) : base(dbContext)
    {
        SearchFields = Array.Empty<Expression<Func<ProductEggSizeMapping, object>>>();
    }

    public async Task<List<ProductEggSizeMapping>> GetByProductIdAsync(Guid productId, string[]? includes = default)
    {
        var query = _dbSet.AsQueryable().AsNoTracking();

        if (includes is not null)
        {
            foreach (var include in includes)
            {
                query = query.Include(include);
            }
        }

        return await query.Where(d => d.ProductId == productId).ToListAsync();
    }

    /// <summary>
    /// Adds one Where for each filter value that is set, so the set values combine with AND. For
    /// example, with ProductId set and EggSizeId null, only the product condition is added; a null
    /// filter returns the query unchanged.
    /// </summary>
    private IQueryable<ProductEggSizeMapping> ApplyFilters(IQueryable<ProductEggSizeMapping> query, ProductEggSizeMappingFilter filter)
    {
        if (filter is null) return query;

        
        if (filter.ProductId.HasValue)
        {
            query = query.Where(p => p.ProductId == filter.ProductId);
        }

        if (filter.EggSizeId.HasValue)
        {
            query = query.Where(p => p.EggSizeId == filter.EggSizeId);
        }

        return query;
    }

    public async Task<List<ProductEggSizeMapping>> GetAllAsync(ProductEggSizeMappingFilter filter = null, string[] includes = default, bool includeDeleted = false)
    {
        var query = _dbSet.AsQueryable().AsNoTracking();

        if (filter is not null)
        {
            query = ApplyFilters(query, filter);
        }

        if (includes is not null)
        {
            foreach (var include in includes)
            {
                query = query.Include(include);
            }
        }

        // IgnoreQueryFilters turns off every global query filter for this query, so rows those
        // filters would hide are returned as well.
        if (includeDeleted)
        {
            query = query.IgnoreQueryFilters();
        }

        return await query.ToListAsync();
    }

}
