/*
 * Repository for HandlingUnitType rows. It gives the base class Code and Name as search fields and
 * a default ordering of Code ascending.
 */
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using Shared.Data.DbContexts;
using System.Linq.Expressions;

namespace Shared.DB.Repositories;
public class DBHandlingUnitTypeRepository : DBBaseEntityRepository<HandlingUnitType>, IHandlingUnitTypeRepository
{
    protected sealed override Expression<Func<HandlingUnitType, object>>[] SearchFields { get; init; }

    public DBHandlingUnitTypeRepository(AppDbContext dbContext) : base(dbContext)
    {
        SearchFields = new Expression<Func<HandlingUnitType, object>>[]
        {
            c => c.Code,
            c => c.Name,
        };

        // DefaultOrder is a base-class member, set here to a single criterion: Code ascending.
        DefaultOrder = new List<OrderCriterion<HandlingUnitType>>()
        {
            new OrderCriterion<HandlingUnitType>(c => c.Code, SortDirection.Ascending),
        };
    }
}
