/*
 * Defines carrier data access: lookups by id, code or VAT number, filtered and paginated listing,
 * ordered navigation, and writes. The first, last, next and previous methods walk the carriers in
 * the order set by a list of order criteria, and next and previous start from the current id. List
 * methods take an includeDeleted flag that defaults to false, and every read accepts optional
 * include paths for related data.
 */
using Shared.Data.Entities;
using Shared.Common;
using Shared.Data.Filters;
using Shared.Data.Common;

namespace Shared.Interfaces
{
    public interface ICarrierService
    {
        public Task<Carrier> FindByIdAsync(Guid seriesId, string[] includes = null);
        public Task<Carrier> FindByCodeAsync(string code, string[] includes = null);
        public Task<Carrier> FindByVatNumberAsync(string vatNumber, string[] includes = null);
        /// <summary>
        /// Returns the carriers changed after the given time, with deleted ones left out unless the
        /// flag is set.
        /// </summary>
        public Task<List<Carrier>> GetUpdatedSinceAsync(DateTime dateTime, string[] includes = null, bool includeDeleted = false);
        public Task<List<Carrier>> GetAllAsync(CarrierFilter filter = null, string[] includes = null, bool includeDeleted = false);
        public Task<PaginatedResult<Carrier>> GetPaginatedAsync(int pageNumber, int pageSize, string search = null, CarrierFilter filter = null, string[] includes = null);

        /// <summary>
        /// Differs from GetPaginatedAsync by taking order criteria instead of a CarrierFilter.
        /// </summary>
        public Task<PaginatedResult<Carrier>> GetPaginated2Async(int pageNumber, int pageSize, string search = null, List<OrderCriterion<Carrier>> orderCriteria = null, string[] includes = null);

        public Task<Carrier> GetFirstAsync(List<OrderCriterion<Carrier>> orderCriteria = null, string[] includes = null);
        public Task<Carrier> GetLastAsync(List<OrderCriterion<Carrier>> orderCriteria = null, string[] includes = null);
        public Task<Carrier> GetNextAsync(Guid currentId, List<OrderCriterion<Carrier>> orderCriteria = null, string[] includes = null);
        public Task<Carrier> GetPreviousAsync(Guid currentId, List<OrderCriterion<Carrier>> orderCriteria = null, string[] includes = null);
        public Task<Carrier> AddAsync(Carrier carrier);
        public Task<Carrier> UpdateAsync(Carrier carrier);
        public Task<Carrier> SaveAsync(Carrier carrier);
        /// <summary>
        /// Returns how many carriers were created and how many were updated; unlike the hub's
        /// Carriers_Changed, the result has no deleted count.
        /// </summary>
        public Task<(int created, int updated)> SaveManyAsync(List<Carrier> carriers);
        public Task<bool> DeleteAsync(Carrier carrier);

    }
}
