/*
 * Document line repository that sets no search fields and adds one read: all lines of a given
 * document, loaded without change tracking and with optional navigation includes.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace Shared.DB.Repositories
{
    public class DBDocumentLineRepository : DBBaseEntityRepository<DocumentLine>, IDocumentLineRepository
    {
        protected sealed override System.Linq.Expressions.Expression<Func<DocumentLine, object>>[] SearchFields { get; init; }

        public DBDocumentLineRepository(AppDbContext dbContext) : base(dbContext)
        {
            SearchFields = Array.Empty<System.Linq.Expressions.Expression<Func<DocumentLine, object>>>();
        }

        public async Task<List<DocumentLine>> GetByDocumentIdAsync(Guid documentId, string[]? includes = null)
        {
            // AsNoTracking leaves the returned lines detached from the context; each include
            // string names a navigation path for EF to load.
            IQueryable<DocumentLine> query = _dbSet.AsNoTracking().Where(dl => dl.DocumentId == documentId);

            if (includes != null)
            {
                foreach (var include in includes)
                {
                    query = query.Include(include);
                }
            }

            // No ordering is applied, so line order is whatever the database returns; a document
            // with no lines gives an empty list, not null.
            var documentLines = await query.ToListAsync();
            return documentLines;
        }
    }
}
