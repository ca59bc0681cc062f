/*
 * Data access for EggGrade rows in AppDbContext; everything is inherited from the base repository
 * except the Id and Name selectors assigned to SearchFields.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using System.Linq.Expressions;

namespace Shared.DB.Repositories
{
    public class DBEggGradeRepository : DBBaseEntityRepository<EggGrade>, IEggGradeRepository
    {
        protected sealed override Expression<Func<EggGrade, object>>[] SearchFields { get; init; }

        public DBEggGradeRepository(AppDbContext dbContext) : base(dbContext)
        {
            SearchFields = [
                c=>c.Id,
                c=>c.Name
            ];
        }
    }
}
