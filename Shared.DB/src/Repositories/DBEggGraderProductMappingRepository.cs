/*
 * Repository for EggGraderProductMapping rows that sets no search fields and adds one untracked
 * query returning every mapping with a given EggGraderId.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;

using System.Linq.Expressions;

using Microsoft.EntityFrameworkCore;


namespace Shared.DB.Repositories;
public class DBEggGraderProductMappingRepository : DBBaseEntityRepository<EggGraderProductMapping>, IEggGraderProductMappingRepository {

    public DBEggGraderProductMappingRepository(AppDbContext dbContext) : base(dbContext) {
        SearchFields = [];
    }

    /// <summary>
    /// Each include string is applied as a navigation path before filtering; a null array loads no
    /// related data and no match gives an empty list.
    /// </summary>
    public async Task<List<EggGraderProductMapping>> GetByEggGraderIdAsync(Guid eggGraderId, string[]? includes = null) {

        var query = _dbSet.AsQueryable().AsNoTracking(); // Ensure is base repository
        if (includes != null) {
            foreach (var include in includes) {
                query = query.Include(include);
            }
        }

        return await query.Where(d => d.EggGraderId == eggGraderId)
            .ToListAsync();
    }
}
