/*
 * Repository for ProductSupplier link rows with no search fields, read from two sides.
 * GetAllOfSupplierAsync returns every row of one supplier, and GetAllOfProductAsync every row of
 * one product. Both build the same untracked query with optional includes and differ only in the
 * key they filter on.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using Shared.Data.DbContexts;
using System.Linq;
using System.Linq.Expressions;

namespace Shared.DB.Repositories;
public class DBProductSupplierRepository : DBBaseEntityRepository<ProductSupplier>, IProductSupplierRepository
{
    protected sealed override Expression<Func<ProductSupplier, object>>[] SearchFields { get; init; }
    public DBProductSupplierRepository(AppDbContext dbContext) : base(dbContext)
    {
        SearchFields = Array.Empty<Expression<Func<ProductSupplier, object>>>();
    }

    public async Task<List<ProductSupplier>> GetAllOfSupplierAsync(Guid supplierId, string[]? includes = default)
    {
        var query = _dbSet.AsQueryable().AsNoTracking();

        if (includes is not null)
        {
            foreach (var include in includes)
            {
                query = query.Include(include);
            }
        }

        // Matches on SupplierId only; an unknown id gives an empty list.
        return await query.Where(d => d.SupplierId == supplierId).ToListAsync();
    }

    public async Task<List<ProductSupplier>> GetAllOfProductAsync(Guid productId, string[]? includes = default)
    {
        var query = _dbSet.AsQueryable().AsNoTracking();

        if (includes is not null)
        {
            foreach (var include in includes)
            {
                query = query.Include(include);
            }
        }

        // Same query shape as above, keyed on ProductId instead.
        return await query.Where(d => d.ProductId == productId).ToListAsync();
    }
}
