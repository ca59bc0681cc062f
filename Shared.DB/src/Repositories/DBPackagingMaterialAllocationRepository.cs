/*
 * Repository for PackagingMaterialAllocation rows that adds one read: every allocation of a given
 * document, loaded untracked with optional navigation paths named as strings. SearchFields is set
 * to an empty array.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using System.Linq.Expressions;

namespace Shared.DB.Repositories
{
    public class DBPackagingMaterialAllocationRepository : DBBaseEntityRepository<PackagingMaterialAllocation>, IPackagingMaterialAllocationRepository
    {
        protected sealed override Expression<Func<PackagingMaterialAllocation, object>>[] SearchFields { get; init; }

        public DBPackagingMaterialAllocationRepository(AppDbContext dbContext) : base(dbContext)
        {
            // SearchFields is init-only, so this empty array is fixed once the constructor
            // finishes.
            SearchFields = Array.Empty<System.Linq.Expressions.Expression<Func<PackagingMaterialAllocation, object>>>();
        }

        public async Task<List<PackagingMaterialAllocation>> GetByDocumentIdAsync(Guid documentId, string[]? includes = null)
        {
            // The DocumentId filter is applied before the includes; the rows returned are the same
            // either way, because EF Core runs the composed query only once.
            IQueryable<PackagingMaterialAllocation> query = _dbSet.AsNoTracking().Where(dl => dl.DocumentId == documentId);

            if (includes != null)
            {
                foreach (var include in includes)
                {
                    // A null or empty includes array loads no related data.
                    query = query.Include(include);
                }
            }

            return await query.ToListAsync();
        }
    }
}
