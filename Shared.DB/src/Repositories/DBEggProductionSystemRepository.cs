/*
 * Data access for EggProductionSystem rows in AppDbContext; all behaviour comes from the base
 * repository, and the constructor only supplies the Id and Name selectors for SearchFields.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using System.Linq.Expressions;

namespace Shared.DB.Repositories
{
    public class DBEggProductionSystemRepository : DBBaseEntityRepository<EggProductionSystem>, IEggProductionSystemRepository
    {
        protected sealed override Expression<Func<EggProductionSystem, object>>[] SearchFields { get; init; }

        public DBEggProductionSystemRepository(AppDbContext dbContext)  : base(dbContext)
        {
            SearchFields = [
                c=>c.Id,
                c=>c.Name
            ];
        }
    }
}
