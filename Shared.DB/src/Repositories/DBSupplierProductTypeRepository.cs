/*
 * Repository for SupplierProductType rows with no search fields. GetBySupplierIdAsync returns
 * every row of one supplier, with optional navigation includes, as untracked entities.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using Shared.Data.DbContexts;
using System.Linq;
using System.Linq.Expressions;

namespace Shared.DB.Repositories;
public class DBSupplierProductTypeRepository : DBBaseEntityRepository<SupplierProductType>, ISupplierProductTypeRepository
{
    public DBSupplierProductTypeRepository(AppDbContext dbContext) : base(dbContext)
    {
        SearchFields = Array.Empty<Expression<Func<SupplierProductType, object>>>();
    }

    public async Task<List<SupplierProductType>> GetBySupplierIdAsync(Guid supplierId, string[]? includes = default)
    {
        var query = _dbSet.AsQueryable().AsNoTracking();

        if (includes is not null)
        {
            foreach (var include in includes)
            {
                query = query.Include(include);
            }
        }

        // An unknown supplier id yields an empty list, and a null includes argument skips the
        // Include loop entirely.
        return await query.Where(d => d.SupplierId == supplierId).ToListAsync();
    }
}
