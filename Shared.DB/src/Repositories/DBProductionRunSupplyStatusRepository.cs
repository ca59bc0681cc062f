/*
 * Repository for ProductionRunSupplyStatus that adds no methods and only configures the inherited
 * search and ordering.
 */
using Shared.Data.Common;
using System.Linq.Expressions;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;

namespace Shared.DB.Repositories
{
    public class DBProductionRunSupplyStatusRepository : DBBaseEntityRepository<ProductionRunSupplyStatus>, IProductionRunSupplyStatusRepository
    {
        public DBProductionRunSupplyStatusRepository(AppDbContext dbContext) : base(dbContext)
        {
            // Search looks at Name only, while the default sort below uses Code, so results are
            // matched on one column and ordered by another.
            SearchFields = new Expression<Func<ProductionRunSupplyStatus, object>>[]
            {
                c => c.Name
            };

            DefaultOrder = new List<OrderCriterion<ProductionRunSupplyStatus>>
            {
                new(p => p.Code, SortDirection.Ascending)
            };
        }
    }
}
