/*
 * Repository for UOMCategory entities that inherits all data access from the base repository. Its
 * search fields are the Id and Name properties, and it sets no default order.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using System;
using System.Linq.Expressions;

namespace Shared.DB.Repositories
{
    public class DBUOMCategoryRepository : DBBaseEntityRepository<UOMCategory>, IUOMCategoryRepository
    {
        protected sealed override Expression<Func<UOMCategory, object>>[] SearchFields { get; init; }

        public DBUOMCategoryRepository(AppDbContext dbContext) : base(dbContext)
        {
            SearchFields = [
                c => c.Id,
                c => c.Name,
            ];
        }
    }
}
