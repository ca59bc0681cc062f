/*
 * Inherits every query and save from DBBaseEntityRepository and only configures which fields a
 * search text is matched against.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using System.Linq.Expressions;

namespace Shared.DB.Repositories
{
    /// <summary>
    /// Repository for lot types; searches match on the code.
    /// </summary>
    public class DBLotTypeRepository : DBBaseEntityRepository<LotType>, ILotTypeRepository
    {
        /// <summary>
        /// Being sealed and init-only, the list is fixed once the constructor runs and no subclass
        /// can replace it.
        /// </summary>
        protected sealed override Expression<Func<LotType, object>>[] SearchFields { get; init; }

        public DBLotTypeRepository(AppDbContext dbContext) : base(dbContext)
        {
            SearchFields = [
                c=>c.Code
            ];
        }
    }
}
