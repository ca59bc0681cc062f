/*
 * Repository for ProductionRun rows selected by status code. FindUnfinishedByEggGraderIdAsync
 * returns one run of an egg grader that is not marked finished, and GetUnfinishedAsync returns all
 * runs whose code is in a fixed list.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.Common;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using System.Linq;

namespace Shared.DB.Repositories;
public class DBProductionRunRepository : DBBaseEntityRepository<ProductionRun>, IProductionRunRepository
{
    /// <summary>
    /// These are the codes GetUnfinishedAsync accepts. A run with code "open" is returned, while
    /// one with "finished" or any unlisted code is not.
    /// </summary>
    string[] _unfinishedStatuses = new string[] { "draft", "open", "in_progress", "ready", "stopped" };
    public DBProductionRunRepository(AppDbContext dbContext) : base(dbContext) { }

    public async Task<ProductionRun?> FindUnfinishedByEggGraderIdAsync(Guid eggGraderId, string[]? includes = default)
    {
        var query = _dbSet.AsQueryable().AsNoTracking();

        // A run whose ProductionRunStatus is null is left out. Any code other than "finished"
        // counts, even one absent from _unfinishedStatuses.
        var query2 = query
            .Where(entity => entity.EggGraderId == eggGraderId)
            .Where(entity => 
                entity.ProductionRunStatus != null && 
                entity.ProductionRunStatus.Code != "finished");

        if (includes is not null)
        {
            foreach (var include in includes)
            {
                query2 = query2.Include(include);
            }
        }

        // Returns null when nothing matches. No ordering is applied, so which of several matches
        // comes back is up to the database.
        var productionRun = await query2.FirstOrDefaultAsync();

        return productionRun;
    }

    public async Task<List<ProductionRun>> GetUnfinishedAsync(string[]? includes = default)
    {
        var query = _dbSet.AsQueryable().AsNoTracking();

        query = query.Where(entity => 
        entity.ProductionRunStatus != null && 
        _unfinishedStatuses.Contains(entity.ProductionRunStatus.Code));

        if (includes is not null)
        {
            foreach (var include in includes)
            {
                query = query.Include(include);
            }
        }

        return await query.ToListAsync();
    }
}
