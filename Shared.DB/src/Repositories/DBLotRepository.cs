using Microsoft.EntityFrameworkCore;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.DB.Interfaces;
using System.Linq;
using System.Linq.Expressions;

namespace Shared.DB.Repositories
{
    /// <summary>
    /// Repository for lots, searchable by code and filtered through a LotFilter.
    /// </summary>
    public class DBLotRepository : DBBaseEntityRepository<Lot>, ILotRepository
    {
        public DBLotRepository(AppDbContext dbContext) : base(dbContext)
        {
            SearchFields = [
                l => l.Code,
            ];
        }

        /// <summary>
        /// Each set filter field is ANDed on; unset or blank fields add no condition. Code and
        /// TradeLotCode are exact matches; ProductionDate compares the calendar day only.
        /// </summary>
        private IQueryable<Lot> ApplyFilters(IQueryable<Lot> query, LotFilter filter)
        {
            // A null filter returns the query unchanged.
            if (filter == null) return query;

            if (filter.ProductId.HasValue)
            {
                query = query.Where(l => l.ProductId == filter.ProductId);
            }

            if (filter.LotTypeId.HasValue)
            {
                query = query.Where(l => l.LotTypeId == filter.LotTypeId);
            }

            if (!string.IsNullOrWhiteSpace(filter.Code))
            {
                query = query.Where(l => l.Code == filter.Code);
            }

            if (!string.IsNullOrWhiteSpace(filter.TradeLotCode))
            {
                // Lots without a trade lot never match a trade lot code.
                query = query.Where(l => l.TradeLot != null && l.TradeLot.Code == filter.TradeLotCode);
            }

            if (filter.PackingCenterLocationId.HasValue)
            {
                query = query.Where(l => l.PackingCenterLocationId == filter.PackingCenterLocationId);
            }

            if (filter.ProductionDate.HasValue)
            {
                // Sequence numbers restart per production day, so a lot is identified by its day,
                // not by the time of the document that created it.
                var productionDay = filter.ProductionDate.Value.Date;
                query = query.Where(l => l.ProductionDate.HasValue && l.ProductionDate.Value.Date == productionDay);
            }

            if (filter.SequenceNumber.HasValue)
            {
                query = query.Where(l => l.SequenceNumber == filter.SequenceNumber);
            }

            return query;
        }

        /// <summary>
        /// Returns the first lot with an exact code match, or null when there is none.
        /// </summary>
        public async Task<Lot?> FindByCodeAsync(string code, string[]? includes = null)
        {
            IQueryable<Lot> query = _dbSet.AsQueryable().AsNoTracking();

            query = query.Where(lot => lot.Code == code);

            if (includes is not null)
            {
                foreach (string include in includes)
                {
                    query = query.Include(include);
                }
            }

            return await query.FirstOrDefaultAsync();
        }

        /// <summary>
        /// With no arguments this loads every non-deleted lot.
        /// </summary>
        public async Task<List<Lot>> GetAllAsync(LotFilter? filter = null, string[]? includes = null)
        {
            IQueryable<Lot> query = _dbSet.AsQueryable().AsNoTracking();

            if (filter is not null)
            {
                query = ApplyFilters(query, filter);
            }

            if (includes is not null)
            {
                foreach (string include in includes)
                {
                    query = query.Include(include);
                }
            }

            return await query.ToListAsync();
        }

        public async Task<DateTime?> GetLastUpdatedAtAsync(LotFilter? filter = null, bool includeDeleted = false)
        {
            IQueryable<Lot> query = _dbSet.AsQueryable().AsNoTracking();

            if (filter is not null)
            {
                query = ApplyFilters(query, filter);
            }

            if (includeDeleted)
            {
                query = query.IgnoreQueryFilters();
            }

            // Casting to DateTime? makes an empty set return null instead of throwing.
            return await query.MaxAsync(entity => (DateTime?)entity.UpdatedAt);
        }

        /// <summary>
        /// Strictly greater than: a lot updated exactly at dateTime is not returned, so pass the
        /// last seen UpdatedAt to avoid duplicates.
        /// </summary>
        public async Task<List<Lot>> GetUpdatedSinceAsync(DateTime dateTime, LotFilter? filter = null, string[]? includes = null, bool includeDeleted = false)
        {
            IQueryable<Lot> query = _dbSet.AsQueryable().AsNoTracking();

            query = query.Where(entity => entity.UpdatedAt > dateTime);

            if (filter is not null)
            {
                query = ApplyFilters(query, filter);
            }

            if (includes is not null)
            {
                foreach (string include in includes)
                {
                    query = query.Include(include);
                }
            }

            if (includeDeleted)
            {
                // IgnoreQueryFilters drops all global query filters for the entity, not just soft
                // delete.
                query = query.IgnoreQueryFilters();
            }

            return await query.ToListAsync();
        }
    }
}
