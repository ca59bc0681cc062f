/*
 * Repository for HandlingUnit rows built around one shared filter step: ApplyFilters narrows a
 * query by series and label code, and GetAllAsync, GetUpdatedSinceAsync and GetLastUpdatedAtAsync
 * each compose it with includes and an optional IgnoreQueryFilters. GetLastUpdatedAtAsync and
 * GetUpdatedSinceAsync pair up for incremental reads: take the newest UpdatedAt, then later ask
 * only for rows changed after it. GetLastCounterAsync reads the highest Counter used for a series,
 * location and day.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.DB.Interfaces;
using System.Linq;
using System.Linq.Expressions;

namespace Shared.DB.Repositories
{
    public class DBHandlingUnitRepository : DBBaseEntityRepository<HandlingUnit>, IHandlingUnitRepository
    {
        public DBHandlingUnitRepository(AppDbContext dbContext) : base(dbContext)
        {
            SearchFields = Array.Empty<System.Linq.Expressions.Expression<Func<HandlingUnit, object>>>();
        }

        /// <summary>
        /// Each set field adds another Where, so the conditions combine with AND. Blank or
        /// whitespace strings and a SeriesId with no value are skipped, so an all-empty filter
        /// returns the query unchanged.
        /// </summary>
        private IQueryable<HandlingUnit> ApplyFilters(IQueryable<HandlingUnit> query, HandlingUnitFilter filter)
        {
            if (filter == null) return query;

            if (filter.SeriesId.HasValue)
            {
                query = query.Where(p => p.SeriesId == filter.SeriesId);
            }

            if (!string.IsNullOrWhiteSpace(filter.LabelCode))
            {
                query = query.Where(p => p.LabelCode == filter.LabelCode);
            }

            if (!string.IsNullOrWhiteSpace(filter.LabelCodeSearch))
            {
                // LabelCode and LabelCodeSearch can both apply at once: a LabelCode of "AB12" with
                // a search of "12" keeps that row, while a search of "99" leaves nothing.
                query = query.Where(p => p.LabelCode.Contains(filter.LabelCodeSearch));
            }

            return query;
        }

        /// <summary>
        /// Returns null when no unit has this exact label code. Global query filters still apply
        /// here because IgnoreQueryFilters is not called.
        /// </summary>
        public async Task<HandlingUnit> FindByLabelCodeAsync(string labelCode, string[]? includes = null)
        {
            IQueryable<HandlingUnit> query = _dbSet.AsQueryable().AsNoTracking();

            // Adiciona o filtro para a entidade desejada
            query = query.Where(entity => entity.LabelCode == labelCode);

            // Adiciona os includes baseados na chave
            if (includes is not null)
            {
                foreach (string include in includes)
                {
                    query = query.Include(include);
                }
            }

            // Retorna os dados filtrados e incluídos
            return await query.FirstOrDefaultAsync();
        }

        public async Task<List<HandlingUnit>> GetAllAsync(HandlingUnitFilter? filter = null, string[]? includes = null, bool includeDeleted = false)
        {
            IQueryable<HandlingUnit> query = _dbSet.AsQueryable().AsNoTracking();

            // Se houver filtro, aplica
            if (filter is not null)
            {
                query = ApplyFilters(query, filter);
            }

            // Se houver includes, adiciona
            if (includes is not null)
            {
                foreach (string include in includes)
                {
                    query = query.Include(include);
                }
            }

            // Se includeDeleted for true, ignora o filtro de exclusão lógica
            if (includeDeleted)
            {
                // IgnoreQueryFilters lifts every model-level filter on this query, not only one,
                // so any other global filter configured for HandlingUnit is dropped as well.
                query = query.IgnoreQueryFilters();
            }

            // Retorna a lista de entidades filtradas
            return await query.ToListAsync();
        }

        public async Task<DateTime?> GetLastUpdatedAtAsync(HandlingUnitFilter? filter = null, bool includeDeleted = false)
        {
            IQueryable<HandlingUnit> query = _dbSet.AsQueryable().AsNoTracking();

            if (filter is not null)
            {
                query = ApplyFilters(query, filter);
            }

            // Se includeDeleted for true, ignora o filtro de exclusão lógica    
            if (includeDeleted)
            {
                query = query.IgnoreQueryFilters();
            }

            // The cast to DateTime? makes MaxAsync return null on an empty result instead of
            // throwing, so no matching rows gives null.
            return await query.MaxAsync(entity => (DateTime?)entity.UpdatedAt);
        }

        /// <summary>
        /// The comparison is strictly greater than, so a row whose UpdatedAt equals dateTime is
        /// left out. Passing the value from GetLastUpdatedAtAsync returns only changes made after
        /// it.
        /// </summary>
        public async Task<List<HandlingUnit>> GetUpdatedSinceAsync(DateTime dateTime, HandlingUnitFilter? filter = null, string[]? includes = null, bool includeDeleted = false)
        {
            IQueryable<HandlingUnit> query = _dbSet.AsQueryable().AsNoTracking();

            // Filtra pela data
            query = query.Where(entity => entity.UpdatedAt > dateTime);

            if (filter is not null)
            {
                query = ApplyFilters(query, filter);
            }

            // Se houver includes, adiciona
            if (includes is not null)
            {
                foreach (string include in includes)
                {
                    query = query.Include(include);
                }
            }

            // Se includeDeleted for true, ignora o filtro de exclusão lógica
            if (includeDeleted)
            {
                query = query.IgnoreQueryFilters();
            }

            // Retorna a lista de entidades filtradas
            return await query.ToListAsync();
        }

        /// <summary>
        /// Only the calendar day of Date is compared, so 09:00 and 17:00 on the same day match.
        /// Counters 1, 2 and 5 on that day give 5; no rows give 0, because the int? cast turns the
        /// empty MaxAsync into null.
        /// </summary>
        public async Task<int> GetLastCounterAsync(Series series, Location location, DateTime date)
        {
            var counter = await _dbSet.Where(d => d.SeriesCode == series.Code && d.LocationCode == location.Code && d.Date.Date == date.Date)
                .Select(d => (int?)d.Counter)
                .MaxAsync();
            return counter ?? 0;
        }
    }
}
