/*
 * Repository for ProductionRunSupply rows that sets no search fields and adds one untracked query
 * returning every supply row of a given production run.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;

using System.Linq.Expressions;
using System.Threading.Tasks;

using System.Collections.Generic;

using Microsoft.EntityFrameworkCore;


namespace Shared.DB.Repositories;
public class DBProductionRunSupplyRepository : DBBaseEntityRepository<ProductionRunSupply>, IProductionRunSupplyRepository {

    public DBProductionRunSupplyRepository(AppDbContext dbContext) : base(dbContext) {
        SearchFields = [];
    }

    /// <summary>
    /// Includes are applied first, then the ProductionRunId filter; a null array loads no related
    /// data, and an unknown run id gives an empty list rather than null.
    /// </summary>
    public async Task<List<ProductionRunSupply>> GetByProductionRunIdAsync(Guid productionRunId, string[]? includes = null) {

        var query = _dbSet.AsQueryable().AsNoTracking(); // Ensure is base repository
        if (includes != null) {
            foreach (var include in includes) {
                query = query.Include(include);
            }
        }

        return await query.Where(d => d.ProductionRunId == productionRunId)
            .ToListAsync();
    }
}
