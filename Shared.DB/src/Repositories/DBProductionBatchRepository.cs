/*
 * Repository for ProductionBatch rows with no search fields. GetByProductionRunIdAsync returns
 * every batch of one production run, with optional navigation includes, as untracked entities.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using Shared.Data.DbContexts;
using System.Linq;
using System.Linq.Expressions;

namespace Shared.DB.Repositories;
public class DBProductionBatchRepository : DBBaseEntityRepository<ProductionBatch>, IProductionBatchRepository
{
    public DBProductionBatchRepository(AppDbContext dbContext) : base(dbContext)
    {
        SearchFields = Array.Empty<Expression<Func<ProductionBatch, object>>>();
    }

    public async Task<List<ProductionBatch>> GetByProductionRunIdAsync(Guid productionRunId, string[]? includes = default)
    {
        var query = _dbSet.AsQueryable().AsNoTracking();

        if (includes is not null)
        {
            foreach (var include in includes)
            {
                query = query.Include(include);
            }
        }

        // The id is compared for equality only, so a run without batches yields an empty list
        // rather than null.
        return await query.Where(d => d.ProductionRunId == productionRunId).ToListAsync();
    }
}
