/*
 * Lists the links between products and pack specs, either for one product or for one pack spec.
 * Both methods start from an untracked query on the base repository's set, attach any navigation
 * paths given by name, and only then filter on the one key. No ordering is applied.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;

namespace Shared.DB.Repositories
{
    public class DBPackSpecProductRepository : DBBaseEntityRepository<PackSpecProduct>, IPackSpecProductRepository
    {
        public DBPackSpecProductRepository(AppDbContext dbContext) : base(dbContext)
        {
            // Sets an empty array instead of leaving SearchFields unset.
            SearchFields = Array.Empty<System.Linq.Expressions.Expression<Func<PackSpecProduct, object>>>();
        }

        public async Task<List<PackSpecProduct>> GetByProductIdAsync(Guid productId, string[]? includes = null)
        {
            // Untracked read: returned links are snapshots, and edits need an explicit attach or
            // update to be saved.
            IQueryable<PackSpecProduct> query = _dbSet.AsQueryable().AsNoTracking();

            if (includes is not null)
            {
                foreach (var include in includes)
                {
                    // Each path is resolved by name when the query runs, so a misspelled
                    // navigation fails only at that point.
                    query = query.Include(include);
                }
            }

            // A product with no links gives an empty list, not null.
            return await query.Where(d => d.ProductId == productId).ToListAsync();
        }

        public async Task<List<PackSpecProduct>> GetByPackSpecIdAsync(Guid packSpecId, string[]? includes = null)
        {
            IQueryable<PackSpecProduct> query = _dbSet.AsQueryable().AsNoTracking();

            if (includes is not null)
            {
                foreach (var include in includes)
                {
                    query = query.Include(include);
                }
            }

            // No matching pack spec gives an empty list rather than null.
            return await query.Where(d => d.PackSpecId == packSpecId).ToListAsync();
        }
    }
}
