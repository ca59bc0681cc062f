/*
 * Repository for BOM rows. The constructor gives the base class Id and Name as search fields, and
 * GetByProductIdAsync loads every BOM of one product, with optional navigation includes, as
 * untracked entities.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using Shared.Data.DbContexts;
using System.Linq;
using System.Linq.Expressions;

namespace Shared.DB.Repositories;
public class DBBOMRepository : DBBaseEntityRepository<BOM>, IBOMRepository
{
    protected sealed override Expression<Func<BOM, object>>[] SearchFields { get; init; }

    public DBBOMRepository(AppDbContext dbContext) : base(dbContext)
    {
        SearchFields = new Expression<Func<BOM, object>>[]
        {
            c => c.Id,
            c => c.Name,
        };
    }

    public async Task<List<BOM>> GetByProductIdAsync(Guid productId, string[]? includes = default)
    {
        // AsNoTracking means edits to the returned BOMs are not saved by this context unless the
        // entities are attached again.
        var query = _dbSet.AsQueryable().AsNoTracking();

        if (includes is not null)
        {
            foreach (var include in includes)
            {
                query = query.Include(include);
            }
        }

        return await query.Where(d => d.ProductId == productId).ToListAsync();
    }
}
