/*
 * Country repository on the shared base: the constructor sets Iso2 and Name as search fields and a
 * name-ascending default order, and FindByIso2Async loads one country by its code without change
 * tracking.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Shared.Data.Common;

namespace Shared.DB.Repositories
{
    public class DBCountryRepository : DBBaseEntityRepository<Country>, ICountryRepository
    {
        public DBCountryRepository(AppDbContext dbContext) : base(dbContext)
        {
            SearchFields = new Expression<Func<Country, object>>[]
            {
                c => c.Iso2!,
                c => c.Name
            };

            DefaultOrder = new List<OrderCriterion<Country>>
            {
                new OrderCriterion<Country>(c => c.Name, SortDirection.Ascending),
            };
        }

        public async Task<Country?> FindByIso2Async(string iso2, string[]? includes = null)
        {
            // AsNoTracking means the returned country is not tracked by the context, so edits to
            // it are not saved unless it is attached again.
            var query = _dbSet.AsQueryable().AsNoTracking();

            query = query.Where(entity => entity.Iso2 == iso2);

            if (includes != null)
            {
                foreach (var include in includes)
                {
                    query = query.Include(include);
                }
            }

            // Gives null when no country has that code; the query has no ordering, so which of
            // several matches comes back is not fixed.
            var result = await query.FirstOrDefaultAsync();

            return result;
        }
    }
}
