/*
 * Repository for BOMLine entities that adds one untracked query to the base entity repository:
 * every line with a given BOMId.
 */
using Microsoft.EntityFrameworkCore;

using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;



namespace Shared.DB.Repositories;
public class DBBOMLineRepository : DBBaseEntityRepository<BOMLine>, IBOMLineRepository {
    /// <summary>
    /// Overrides and seals the base search-field list, so Id is the only field listed for search
    /// here.
    /// </summary>
    protected sealed override Expression<Func<BOMLine, object>>[] SearchFields { get; init; }

    public DBBOMLineRepository(AppDbContext dbContext) : base(dbContext) {
        SearchFields = [
            c => c.Id,
        ];
    }

    /// <summary>
    /// Each include string is applied as a navigation path in turn; a null array loads no related
    /// data, and an unknown id yields an empty list.
    /// </summary>
    public async Task<List<BOMLine>> GetByBOMIdAsync(Guid bomId, string[]? includes = null) {

        var query = _dbSet.AsQueryable().AsNoTracking(); // Ensure is base repository
        if (includes != null) {
            foreach (var include in includes) {
                query = query.Include(include);
            }
        }

        return await query.Where(d => d.BOMId == bomId)
            .ToListAsync();
    }
}
