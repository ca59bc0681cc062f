/*
 * Repository for PackSpecOperationType rows with no search fields. GetByPackSpecIdAsync returns
 * every row of one pack spec, with optional includes, as untracked entities.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using Shared.Data.DbContexts;
using System.Linq;
using System.Linq.Expressions;

namespace Shared.DB.Repositories;
public class DBPackSpecOperationTypeRepository : DBBaseEntityRepository<PackSpecOperationType>, IPackSpecOperationTypeRepository
{
    public DBPackSpecOperationTypeRepository(AppDbContext dbContext) : base(dbContext)
    {
        SearchFields = Array.Empty<Expression<Func<PackSpecOperationType, object>>>();
    }

    public async Task<List<PackSpecOperationType>> GetByPackSpecIdAsync(Guid packSpecId, string[]? includes = default)
    {
        var query = _dbSet.AsQueryable().AsNoTracking();

        if (includes is not null)
        {
            foreach (var include in includes)
            {
                query = query.Include(include);
            }
        }

        // The filter is added after the includes, but EF Core builds one query either way. An id
        // with no rows yields an empty list, not null.
        return await query.Where(d => d.PackSpecId == packSpecId).ToListAsync();
    }
}
