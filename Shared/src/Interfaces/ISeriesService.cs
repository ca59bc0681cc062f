/*
 * Declares the async contract for Series records: lookup by Guid or code, full and since-date
 * lists, paged search, first/last/next/previous stepping under caller-supplied order criteria, and
 * add, update, save and delete. Each read takes an optional includes array, defaulting to null,
 * alongside its key.
 */
using Shared.Common;
using Shared.Data.Common;
using Shared.Data.Entities;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Shared.Interfaces
{
    /// <summary>
    /// Reglas de Negocio para Series
    /// </summary>
    public interface ISeriesService
    {

        Task<Series> FindByIdAsync(System.Guid seriesId, string[] includes = null);

        Task<Series> FindByCodeAsync(string code, string[] includes = null);

        Task<List<Series>> GetAllAsync(string[] includes = null, bool includeDeleted = false);

        Task<List<Series>> GetUpdatedSinceAsync(DateTime dateTime, string[] includes = null, bool includeDeleted = false);

        /// <summary>
        /// This method names its include list includeProperties rather than includes, so named
        /// arguments must use that spelling.
        /// </summary>
        Task<PaginatedResult<Series>> GetPaginatedAsync(int pageNumber, int pageSize, string search = null, string[] includeProperties = null);

        Task<Series> GetFirstAsync(
            List<OrderCriterion<Series>>? orderCriteria = null,
            string[] includes = null);

        Task<Series> GetLastAsync(
            List<OrderCriterion<Series>>? orderCriteria = null,
            string[] includes = null);

        /// <summary>
        /// Takes the Guid of the record in view plus the order criteria. Callers that pass the same
        /// criteria here and to the first, last and previous calls step through one consistent
        /// sequence.
        /// </summary>
        Task<Series> GetNextAsync(
            System.Guid currentId,
            List<OrderCriterion<Series>>? orderCriteria = null,
            string[] includes = null);

        Task<Series> GetPreviousAsync(
            System.Guid currentId,
            List<OrderCriterion<Series>>? orderCriteria = null,
            string[] includes = null);

        Task<Series> AddAsync(Series series);

        Task<Series> UpdateAsync(Series series);

        /// <summary>
        /// Saves the series whether or not it already exists.
        /// </summary>
        Task<Series> SaveAsync(Series series);

        Task<bool> DeleteAsync(Series series);

    }

}
