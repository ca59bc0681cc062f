using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using System.Linq.Expressions;

namespace Shared.DB.Repositories
{
    /// <summary>
    /// Repository for location types; searches match on the key and the type name.
    /// </summary>
    public class DBLocationTypeRepository : DBBaseEntityRepository<LocationType>, ILocationTypeRepository
    {
        protected sealed override Expression<Func<LocationType, object>>[] SearchFields { get; init; }

        public DBLocationTypeRepository(AppDbContext dbContext) : base(dbContext)
        {
            // Both Id and Name are listed so a search by either one finds the type.
            SearchFields = [
                c=>c.Id,
                c=>c.Name
            ];
        }
    }
}
