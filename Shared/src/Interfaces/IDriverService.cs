/*
 * Defines driver access: lookup by id, full and incremental lists, paginated search, navigation
 * ordered by order criteria, and single and batch writes. List methods take an includeDeleted flag
 * that defaults to false.
 */
using Shared.Data.Entities;
using Shared.Common;
using Shared.Data.Common;

namespace Shared.Interfaces
{
    public interface IDriverService
    {
        public Task<Driver> FindByIdAsync(Guid seriesId, string[] includes = null);
        public Task<List<Driver>> GetAllAsync(string[] includes = null, bool includeDeleted = false);
        public Task<List<Driver>> GetUpdatedSinceAsync(DateTime dateTime, string[] includes = null, bool includeDeleted = false);
        /// <summary>
        /// Unlike carrier and customer paging, driver paging takes no filter or order criteria,
        /// only a search string.
        /// </summary>
        public Task<PaginatedResult<Driver>> GetPaginatedAsync(int pageNumber, int pageSize, string search = null, string[] includeProperties = null);
        public Task<Driver> GetFirstAsync(List<OrderCriterion<Driver>> orderCriteria = null, string[] includes = null);
        public Task<Driver> GetLastAsync(List<OrderCriterion<Driver>> orderCriteria = null, string[] includes = null);
        public Task<Driver> GetNextAsync(Guid currentId, List<OrderCriterion<Driver>> orderCriteria = null, string[] includes = null);
        public Task<Driver> GetPreviousAsync(Guid currentId, List<OrderCriterion<Driver>> orderCriteria = null, string[] includes = null);
        public Task<Driver> AddAsync(Driver driver);
        public Task<Driver> UpdateAsync(Driver driver);
        public Task<bool> DeleteAsync(Driver driver);
        public Task<Driver> SaveAsync(Driver driver);
        /// <summary>
        /// Returns the numbers of drivers created and updated in the batch; removal goes through
        /// DeleteAsync, one driver per call.
        /// </summary>
        public Task<(int created, int updated)> SaveManyAsync(List<Driver> drivers);
    }
}
