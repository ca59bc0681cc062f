using Microsoft.EntityFrameworkCore;
using Shared.Data.Common;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace Shared.DB.Repositories
{
    /// <summary>
    /// Repository for egg graders; search matches code or name, and results are sorted by name by
    /// default.
    /// </summary>
    public class DBEggGraderRepository : DBBaseEntityRepository<EggGrader>, IEggGraderRepository
    {
        protected sealed override Expression<Func<EggGrader, object>>[] SearchFields { get; init; }

        public DBEggGraderRepository(AppDbContext dbContext) : base(dbContext)
        {
            SearchFields = [
                c => c.Code,
                c => c.Name,
            ];
            DefaultOrder = [new OrderCriterion<EggGrader>(c => c.Name, SortDirection.Ascending)];
        }

        /// <summary>
        /// Returns the first egg grader with this exact code, or null. The result is not tracked,
        /// so changes to it need to be attached before saving.
        /// </summary>
        public async Task<EggGrader?> FindByCodeAsync(string code, string[]? includes = null)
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
