/*
 * Supplies the base repository with the ProductionState search expressions and a default sort,
 * both set in the constructor before the instance can run a query.
 */
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using Shared.Data.DbContexts;
using System.Linq.Expressions;

namespace Shared.DB.Repositories;
/// <summary>
/// Repository for production states; search matches Name while the default order is ascending Code.
/// </summary>
public class DBProductionStateRepository : DBBaseEntityRepository<ProductionState>, IProductionStateRepository
{
    protected sealed override Expression<Func<ProductionState, object>>[] SearchFields { get; init; }

    public DBProductionStateRepository(AppDbContext dbContext) : base(dbContext)
    {
        // Code is left out here, unlike in DBHandlingUnitTypeRepository, even though Code is the
        // default sort key.
        SearchFields = new Expression<Func<ProductionState, object>>[]
        {
            c => c.Name,
        };

        // There is only one criterion, so states that share a Code get no further tie-break.
        DefaultOrder = new List<OrderCriterion<ProductionState>>()
        {
            new OrderCriterion<ProductionState>(p => p.Code, SortDirection.Ascending)
        };
    }
}
