/*
 * Company repository that adds nothing to the shared base repository beyond setting an empty list
 * of search fields.
 */
using Microsoft.EntityFrameworkCore;
using System;
using Shared.DB.Interfaces;
using Shared.Data.DbContexts;
using Shared.Data.Entities;

namespace Shared.DB.Repositories
{
    public class DBCompanyRepository : DBBaseEntityRepository<Company>, ICompanyRepository
    {
        protected sealed override System.Linq.Expressions.Expression<Func<Company, object>>[] SearchFields { get; init; }

        public DBCompanyRepository(AppDbContext dbContext) : base(dbContext)
        {
            // An empty array, so no Company property is offered as a search field.
            SearchFields = Array.Empty<System.Linq.Expressions.Expression<Func<Company, object>>>();
        }

    }
}
