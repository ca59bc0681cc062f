/*
 * Repository for StockTrackingType that adds no queries and only sets SearchFields to an empty
 * array for the inherited operations.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;

namespace Shared.DB.Repositories
{
    public class DBStockTrackingTypeRepository : DBBaseEntityRepository<StockTrackingType>, IStockTrackingTypeRepository
    {
        public DBStockTrackingTypeRepository(AppDbContext dbContext) : base(dbContext)
        {
            SearchFields = Array.Empty<System.Linq.Expressions.Expression<Func<StockTrackingType, object>>>();
        }
    }
}
