/*
 * Repository for DocumentTypeDocumentStatusMapping rows that adds one read: all mappings of one
 * document type. The query is untracked, optional navigation paths given as strings are included,
 * and the type-id filter is applied last.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using System.Linq.Expressions;
using Shared.DB.Interfaces;

namespace Shared.DB.Repositories
{
    public class DBDocumentTypeDocumentStatusMappingRepository : DBBaseEntityRepository<DocumentTypeDocumentStatusMapping>, IDocumentTypeDocumentStatusMappingRepository
    {
        protected sealed override Expression<Func<DocumentTypeDocumentStatusMapping, object>>[] SearchFields { get; init; }

        public DBDocumentTypeDocumentStatusMappingRepository(AppDbContext dbContext) : base(dbContext)
        {
            // SearchFields is init-only and is set to an empty array here.
            SearchFields = Array.Empty<System.Linq.Expressions.Expression<Func<DocumentTypeDocumentStatusMapping, object>>>();
        }

        public async Task<List<DocumentTypeDocumentStatusMapping>> GetByDocumentTypeIdAsync(Guid documentTypeId, string[]? includes = null)
        {
            IQueryable<DocumentTypeDocumentStatusMapping> query = _dbSet.AsQueryable().AsNoTracking();

            if (includes is not null)
            {
                foreach (var include in includes)
                {
                    query = query.Include(include);
                }
            }

            // Placing the Where after the Include calls gives the same rows as filtering first,
            // because EF Core builds the whole query before it runs. The list is empty when no
            // mapping has this DocumentTypeId.
            return await query.Where(d => d.DocumentTypeId == documentTypeId).ToListAsync();
        }

    }
}
