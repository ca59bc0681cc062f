/*
 * Repository for PackSpecLevel rows that sets no search fields and adds one untracked query
 * returning every level of a given PackSpecId.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;

using System.Linq.Expressions;

using Microsoft.EntityFrameworkCore;


namespace Shared.DB.Repositories;
public class DBPackSpecLevelRepository : DBBaseEntityRepository<PackSpecLevel>, IPackSpecLevelRepository {

    public DBPackSpecLevelRepository(AppDbContext dbContext) : base(dbContext) {
        SearchFields = [];
    }

    /// <summary>
    /// Includes are applied before the PackSpecId filter; a null array loads no related data and an
    /// unknown id gives an empty list.
    /// </summary>
    public async Task<List<PackSpecLevel>> GetByPackSpecIdAsync(Guid packSpecId, string[]? includes = null) {

        var query = _dbSet.AsQueryable().AsNoTracking(); // Ensure is base repository
        if (includes != null) {
            foreach (var include in includes) {
                query = query.Include(include);
            }
        }

        return await query.Where(d => d.PackSpecId == packSpecId)
            .ToListAsync();
    }
}
