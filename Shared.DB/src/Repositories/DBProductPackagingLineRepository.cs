/*
 * Repository for ProductPackagingLine rows that adds one read: all lines of one product packaging,
 * loaded untracked with optional related data named by string paths. SearchFields is set to an
 * empty array.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;

namespace Shared.DB.Repositories
{
    public class DBProductPackagingLineRepository : DBBaseEntityRepository<ProductPackagingLine>, IProductPackagingLineRepository
    {
        public DBProductPackagingLineRepository(AppDbContext dbContext) : base(dbContext)
        {
            // SearchFields is assigned here without an override in this class.
            SearchFields = Array.Empty<System.Linq.Expressions.Expression<Func<ProductPackagingLine, object>>>();
        }

        public async Task<List<ProductPackagingLine>> GetByProductPackagingIdAsync(Guid productPackagingId, string[]? includes = null)
        {
            IQueryable<ProductPackagingLine> query = _dbSet.AsQueryable().AsNoTracking();

            if (includes is not null)
            {
                foreach (var include in includes)
                {
                    query = query.Include(include);
                }
            }

            // The ProductPackagingId filter is applied after the includes and gives an empty list
            // when nothing matches.
            return await query.Where(d => d.ProductPackagingId == productPackagingId).ToListAsync();
        }
    }
}
