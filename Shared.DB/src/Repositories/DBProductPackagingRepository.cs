/*
 * Repository for ProductPackaging rows that adds one read: every packaging of a given product,
 * loaded untracked with optional string-named includes. SearchFields is set to an empty array.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;

namespace Shared.DB.Repositories
{
    public class DBProductPackagingRepository : DBBaseEntityRepository<ProductPackaging>, IProductPackagingRepository
    {
        public DBProductPackagingRepository(AppDbContext dbContext) : base(dbContext)
        {
            SearchFields = Array.Empty<System.Linq.Expressions.Expression<Func<ProductPackaging, object>>>();
        }

        public async Task<List<ProductPackaging>> GetByProductIdAsync(Guid productId, string[]? includes = null)
        {
            IQueryable<ProductPackaging> query = _dbSet.AsQueryable().AsNoTracking();

            if (includes is not null)
            {
                foreach (var include in includes)
                {
                    query = query.Include(include);
                }
            }

            // Returns an empty list, not null, when the product has no packaging rows.
            return await query.Where(d => d.ProductId == productId).ToListAsync();
        }
    }
}
