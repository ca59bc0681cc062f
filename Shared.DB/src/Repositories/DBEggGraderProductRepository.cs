/*
 * Repository for EggGraderProduct rows that adds one read: every product linked to a given egg
 * grader, loaded untracked with optional string-named includes.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;

namespace Shared.DB.Repositories
{
    public class DBEggGraderProductRepository : DBBaseEntityRepository<EggGraderProduct>, IEggGraderProductRepository
    {
        /// <summary>
        /// Neither SearchFields nor DefaultOrder is set here, so whatever the base class provides
        /// stays in effect.
        /// </summary>
        public DBEggGraderProductRepository(AppDbContext dbContext) : base(dbContext)
        {
        }

        public async Task<List<EggGraderProduct>> GetByEggGraderIdAsync(Guid eggGraderId, string[]? includes = null)
        {
            IQueryable<EggGraderProduct> query = _dbSet.AsQueryable().AsNoTracking();

            if (includes is not null)
            {
                foreach (var include in includes)
                {
                    query = query.Include(include);
                }
            }

            // Returns an empty list, not null, when the grader has no rows.
            return await query.Where(d => d.EggGraderId == eggGraderId).ToListAsync();
        }
    }
}
