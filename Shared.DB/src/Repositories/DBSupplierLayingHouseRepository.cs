/*
 * Repository for SupplierLayingHouse rows with no search fields. GetBySupplierIdAsync returns
 * every row of one supplier, with optional navigation includes, as untracked entities.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using Shared.Data.DbContexts;
using System.Linq;
using System.Linq.Expressions;

namespace Shared.DB.Repositories;
public class DBSupplierLayingHouseRepository : DBBaseEntityRepository<SupplierLayingHouse>, ISupplierLayingHouseRepository
{
    public DBSupplierLayingHouseRepository(AppDbContext dbContext) : base(dbContext)
    {
        SearchFields = Array.Empty<Expression<Func<SupplierLayingHouse, object>>>();
    }

    public async Task<List<SupplierLayingHouse>> GetBySupplierIdAsync(Guid supplierId, string[]? includes = default)
    {
        // Untracked results are snapshots: edits to them are not saved by this context unless they
        // are reattached.
        var query = _dbSet.AsQueryable().AsNoTracking();

        if (includes is not null)
        {
            foreach (var include in includes)
            {
                query = query.Include(include);
            }
        }

        return await query.Where(d => d.SupplierId == supplierId).ToListAsync();
    }
}
