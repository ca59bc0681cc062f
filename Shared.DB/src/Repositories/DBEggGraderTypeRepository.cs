using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using System.Linq.Expressions;

namespace Shared.DB.Repositories
{
    /// <summary>
    /// Repository for egg grader types with no search fields.
    /// </summary>
    public class DBEggGraderTypeRepository : DBBaseEntityRepository<EggGraderType>, IEggGraderTypeRepository
    {
        protected sealed override Expression<Func<EggGraderType, object>>[] SearchFields { get; init; }

        public DBEggGraderTypeRepository(AppDbContext dbContext) : base(dbContext)
        {
            // Egg grader types carry no text fields; with no search fields a search text leaves the
            // list unfiltered.
            SearchFields = [];
        }
    }
}
