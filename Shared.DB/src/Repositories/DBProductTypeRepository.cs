/*
 * Repository for ProductType entities. It inherits all data access from the base entity repository
 * and only sets the search fields, which hold the Name property alone.
 */
using Shared.DB.Repositories;
using System;
using System.Linq.Expressions;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;

namespace Shared.DB.Repositories
{
    public class DBProductTypeRepository : DBBaseEntityRepository<ProductType>, IProductTypeRepository
    {
        protected sealed override Expression<Func<ProductType, object>>[] SearchFields { get; init; }

        public DBProductTypeRepository(AppDbContext dbContext) : base(dbContext)
        {
            SearchFields = [
                c => c.Name,
            ];
        }
    }
}
