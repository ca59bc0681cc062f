/*
 * Lists one egg grader's production system mappings, read untracked with any named navigations
 * loaded alongside.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;

using System.Linq.Expressions;

using Microsoft.EntityFrameworkCore;


namespace Shared.DB.Repositories;
/// <summary>
/// Repository for production system mappings that belong to egg graders.
/// </summary>
public class DBEggGraderProductionSystemMappingRepository : DBBaseEntityRepository<EggGraderProductionSystemMapping>, IEggGraderProductionSystemMappingRepository {

    public DBEggGraderProductionSystemMappingRepository(AppDbContext dbContext) : base(dbContext) {
        SearchFields = [];
    }

    public async Task<List<EggGraderProductionSystemMapping>> GetByEggGraderIdAsync(Guid eggGraderId, string[]? includes = null) {

        // Untracked, so edits to the returned mappings are not saved by this context unless
        // attached first.
        var query = _dbSet.AsQueryable().AsNoTracking(); // Ensure is base repository
        if (includes != null) {
            foreach (var include in includes) {
                query = query.Include(include);
            }
        }

        // No OrderBy, so rows come in database order; an unknown grader id gives an empty list.
        return await query.Where(d => d.EggGraderId == eggGraderId)
            .ToListAsync();
    }
}
