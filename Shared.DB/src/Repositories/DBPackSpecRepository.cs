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
    public class DBPackSpecRepository : DBBaseEntityRepository<PackSpec>, IPackSpecRepository
    {
        protected sealed override Expression<Func<PackSpec, object>>[] SearchFields { get; init; }

        public DBPackSpecRepository(AppDbContext dbContext) : base(dbContext)
        {
            SearchFields = [
                c => c.Code,
                c => c.Name,
            ];
            // Without an explicit order, pack specs come back sorted by code, ascending.
            DefaultOrder = [
                new OrderCriterion<PackSpec>(c => c.Code, SortDirection.Ascending),
            ];
        }

        /// <summary>
        /// Returns the first pack spec whose code matches exactly, or null when none does. Results
        /// are not tracked, so edits to them are not saved by this context.
        /// </summary>
        public async Task<PackSpec?> FindByCodeAsync(string code, string[]? includes = null)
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
