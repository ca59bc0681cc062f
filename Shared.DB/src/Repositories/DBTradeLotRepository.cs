/*
 * Repository for TradeLot rows that lists Code as its only search field and adds an untracked
 * lookup by exact code.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;

using System.Threading.Tasks;

using System;
using System.Linq.Expressions;

using Microsoft.EntityFrameworkCore;


namespace Shared.DB.Repositories;
public class DBTradeLotRepository : DBBaseEntityRepository<TradeLot>, ITradeLotRepository {
    public DBTradeLotRepository(AppDbContext dbContext) : base(dbContext) {
        SearchFields = [
            l => l.Code,
        ];
    }

    /// <summary>
    /// Returns null when no lot has the code; the query has no ordering, so with duplicate codes
    /// the row returned is not fixed.
    /// </summary>
    public async Task<TradeLot?> FindByCodeAsync(string code, string[]? includes = null) {
        var query = _dbSet.AsQueryable().AsNoTracking();

        query = query.Where(lot => lot.Code == code);

        if (includes != null) {
            foreach (var include in includes) {
                query = query.Include(include);
            }
        }

        return await query.FirstOrDefaultAsync();
    }

}
