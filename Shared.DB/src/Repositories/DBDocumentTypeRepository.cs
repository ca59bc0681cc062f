/*
 * Data access for DocumentType rows in AppDbContext; all behaviour is inherited from the base
 * repository, and the constructor only hands it the Id and Description selectors through
 * SearchFields.
 */
using Shared.Data.Common;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using System.Linq.Expressions;

namespace Shared.DB.Repositories
{
    public class DBDocumentTypeRepository : DBBaseEntityRepository<DocumentType>, IDocumentTypeRepository
    {
        protected sealed override Expression<Func<DocumentType, object>>[] SearchFields { get; init; }

        public DBDocumentTypeRepository(AppDbContext dbContext):base(dbContext)
        {
            SearchFields = [
                c=>c.Id,
                c=>c.Description
            ];
        }
    }
}
