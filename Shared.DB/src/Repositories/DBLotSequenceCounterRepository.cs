/*
 * Repository for LotSequenceCounter rows with two untracked lookups: one by production date alone
 * and one by the full key of date, packing center location and series.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.DB.Interfaces;

using System.Threading.Tasks;

using System;
using System.Linq.Expressions;

using Microsoft.EntityFrameworkCore;


namespace Shared.DB.Repositories;
public class DBLotSequenceCounterRepository : DBBaseEntityRepository<LotSequenceCounter>, ILotSequenceCounterRepository {

    public DBLotSequenceCounterRepository(AppDbContext dbContext) : base(dbContext) { }
    /// <summary>
    /// Matches ProductionDate against the full DateTime, time part included, so a value with a
    /// different time of day finds nothing. The includes parameter has no default and may be null.
    /// When several counters share one date, the query has no ordering, so the row returned is not
    /// fixed.
    /// </summary>
    public async Task<LotSequenceCounter?> FindByProductionDateAsync(DateTime productionDate, string[]? includes) {
        var query = _dbSet.AsQueryable().AsNoTracking();

        query = query.Where(lot => lot.ProductionDate == productionDate);

        if (includes != null) {
            foreach (var include in includes) {
                query = query.Include(include);
            }
        }

        return await query.FirstOrDefaultAsync();
    }

    /// <summary>
    /// Compares the full DateTime like FindByProductionDateAsync; null ids are compared as IS NULL.
    /// Untracked, so each call reads the stored NextNumber and Version afresh.
    /// </summary>
    public async Task<LotSequenceCounter?> FindByKeyAsync(DateTime productionDate, Guid? packingCenterLocationId, Guid? seriesId) {
        return await _dbSet.AsNoTracking()
            .Where(c => c.ProductionDate == productionDate
                        && c.PackingCenterLocationId == packingCenterLocationId
                        && c.SeriesId == seriesId)
            .FirstOrDefaultAsync();
    }
}
