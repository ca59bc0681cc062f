/*
 * Data access for Driver rows in AppDbContext, inheriting all query behaviour from the base
 * repository and setting only the Id and Name selectors in SearchFields and a default sort.
 */
using Shared.Data.Common;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using System.Linq.Expressions;

namespace Shared.DB.Repositories
{
    public class DBDriverRepository : DBBaseEntityRepository<Driver>, IDriverRepository
    {
        protected sealed override Expression<Func<Driver, object>>[] SearchFields { get; init; }

        public DBDriverRepository(AppDbContext dbContext) : base(dbContext)
        {
            SearchFields = [
                c=>c.Id,
                c=>c.Name
            ];
            // The default sort is Name ascending, used wherever the base applies DefaultOrder.
            DefaultOrder = [new OrderCriterion<Driver>(c => c.Name, SortDirection.Ascending)];
        }
    }
}
