/*
 * Repository for DocumentProductionBatch rows that keeps the base search setup and adds one
 * untracked query returning every batch of a given document.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Microsoft.EntityFrameworkCore;


namespace Shared.DB.Repositories;
public class DBDocumentProductionBatchRepository : DBBaseEntityRepository<DocumentProductionBatch>, IDocumentProductionBatchRepository {

    public DBDocumentProductionBatchRepository(AppDbContext dbContext) : base(dbContext) { }

    public async Task<List<DocumentProductionBatch>> GetByDocumentIdAsync(Guid documentId, string[]? includes = null) {
        // The DocumentId filter comes first and includes are added after; each string is a
        // navigation path, and a null array adds none.
        var query = _dbSet.AsQueryable().AsNoTracking().Where(dl => dl.DocumentId == documentId);

        if (includes != null) {
            foreach (var include in includes) {
                query = query.Include(include);
            }
        }

        return await query
            .ToListAsync()
            ;
    }
}
