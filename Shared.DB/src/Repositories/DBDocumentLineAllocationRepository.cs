/*
 * Repository for DocumentLineAllocation rows that adds one read: every allocation belonging to a
 * given document line. Rows come back untracked, with optional related data loaded from navigation
 * paths passed as strings, and SearchFields is set to an empty array.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using System.Linq;
using System.Linq.Expressions;

namespace Shared.DB.Repositories
{
    public class DBDocumentLineAllocationRepository : DBBaseEntityRepository<DocumentLineAllocation>, IDocumentLineAllocationRepository
    {
        protected sealed override Expression<Func<DocumentLineAllocation, object>>[] SearchFields { get; init; }

        public DBDocumentLineAllocationRepository(AppDbContext dbContext) : base(dbContext)
        {
            // The override is init-only, so the empty array is assigned once here in the
            // constructor.
            SearchFields = Array.Empty<System.Linq.Expressions.Expression<Func<DocumentLineAllocation, object>>>();
        }

        public async Task<List<DocumentLineAllocation>> GetByDocumentLineIdAsync(Guid documentLineId, string[]? includes = null)
        {
            // AsNoTracking means the returned entities are not tracked by the context, so editing
            // them changes nothing on SaveChanges unless they are attached again.
            IQueryable<DocumentLineAllocation> query = _dbSet.AsNoTracking().Where(dl => dl.DocumentLineId == documentLineId);

            if (includes != null)
            {
                foreach (var include in includes)
                {
                    // A null includes skips the loop and an empty array adds nothing, so both give
                    // the bare rows.
                    query = query.Include(include);
                }
            }

            return await query.ToListAsync();
        }
    }
}
