/*
 * Repository for UOM entities that inherits all data access from the base repository. The
 * constructor makes Id and Name the search fields and Name ascending the default order.
 */
using System;
using System.Linq.Expressions;
using Shared.Data.Common;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;

namespace Shared.DB.Repositories
{
    public class DBUOMRepository : DBBaseEntityRepository<UOM>, IUOMRepository
    {
        protected sealed override Expression<Func<UOM, object>>[] SearchFields { get; init; }

        public DBUOMRepository(AppDbContext dbContext) : base(dbContext)
        {
            SearchFields = [
                c => c.Id,
                c => c.Name
            ];
            DefaultOrder = [new OrderCriterion<UOM>(c => c.Name, SortDirection.Ascending)];
        }
    }
}
