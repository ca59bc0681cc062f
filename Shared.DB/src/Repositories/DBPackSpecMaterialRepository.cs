using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;

using System.Linq.Expressions;

using Microsoft.EntityFrameworkCore;


namespace Shared.DB.Repositories;
/// <summary>
/// Repository for the materials of a pack specification level.
/// </summary>
public class DBPackSpecMaterialRepository : DBBaseEntityRepository<PackSpecMaterial>, IPackSpecMaterialRepository {

    public DBPackSpecMaterialRepository(AppDbContext dbContext) : base(dbContext) {
        SearchFields = [];
    }

    /// <summary>
    /// Returns all materials of one pack spec level, untracked, with no ordering applied.
    /// </summary>
    public async Task<List<PackSpecMaterial>> GetByPackSpecLevelIdAsync(Guid packSpecLevelId, string[]? includes = null) {

        var query = _dbSet.AsQueryable().AsNoTracking(); // Ensure is base repository
        if (includes != null) {
            foreach (var include in includes) {
                query = query.Include(include);
            }
        }

        return await query.Where(d => d.PackSpecLevelId == packSpecLevelId)
            .ToListAsync();
    }
}
