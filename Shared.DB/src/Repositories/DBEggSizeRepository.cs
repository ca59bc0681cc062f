/*
 * Data access for EggSize rows in AppDbContext, inheriting all querying and setting Code and Name
 * as SearchFields plus a default sort.
 */
using Shared.Data.Common;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using System.Linq.Expressions;

namespace Shared.DB.Repositories
{
    public class DBEggSizeRepository : DBBaseEntityRepository<EggSize>, IEggSizeRepository
    {
        public DBEggSizeRepository(AppDbContext dbContext) : base(dbContext)
        {
            SearchFields = [
                c => c.Code,
                c => c.Name
            ];

            // Sizes sort by MinWeight ascending, lightest first, rather than by name.
            DefaultOrder = [
                new(c => c.MinWeight, SortDirection.Ascending)
            ];
        }
    }
}
