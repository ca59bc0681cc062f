/*
 * Repository for EggGraderLayingHouse link rows with no search fields. GetByEggGraderIdAsync
 * returns all rows of one egg grader as an untracked list.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using Shared.Data.DbContexts;
using System.Linq;
using System.Linq.Expressions;

namespace Shared.DB.Repositories;
public class DBEggGraderLayingHouseRepository : DBBaseEntityRepository<EggGraderLayingHouse>, IEggGraderLayingHouseRepository
{
    public DBEggGraderLayingHouseRepository(AppDbContext dbContext) : base(dbContext)
    {
        SearchFields = Array.Empty<Expression<Func<EggGraderLayingHouse, object>>>();
    }

    public async Task<List<EggGraderLayingHouse>> GetByEggGraderIdAsync(Guid eggGraderId, string[]? includes = default)
    {
        var query = _dbSet.AsQueryable().AsNoTracking();

        if (includes is not null)
        {
            // Each entry is a navigation path name passed to EF Core's string Include. An empty
            // array leaves the query unchanged, and a name the model lacks fails when the query
            // runs.
            foreach (var include in includes)
            {
                query = query.Include(include);
            }
        }

        return await query.Where(d => d.EggGraderId == eggGraderId).ToListAsync();
    }
}
