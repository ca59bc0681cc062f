/*
 * Repository for Series entities that adds a lookup by code to the inherited data access. The
 * constructor makes Code and Name the search fields and Code ascending the default order.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Shared.Data.Common;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;

namespace Shared.DB.Repositories
{
    public class DBSeriesRepository : DBBaseEntityRepository<Series>, ISeriesRepository
    {
        protected sealed override Expression<Func<Series, object>>[] SearchFields { get; init; }

        public DBSeriesRepository(AppDbContext dbContext) : base(dbContext)
        {
            SearchFields = [
                c => c.Code,
                c => c.Name,
            ];
            DefaultOrder = [
                new OrderCriterion<Series>(c => c.Code, SortDirection.Ascending),
            ];
        }

        /// <summary>
        /// Returns the first untracked series whose Code equals the given value, or null when none
        /// does. Each includes entry is a navigation path string. With no ordering, the database
        /// picks among duplicate codes.
        /// </summary>
        public async Task<Series?> FindByCodeAsync(string code, string[]? includes = null)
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
