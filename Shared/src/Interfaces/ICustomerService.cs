/*
 * Defines customer data access: lookups by id, code or VAT number, filtered and paginated lists,
 * ordered navigation, and single and batch writes. Navigation walks the customers in the order set
 * by the given order criteria, and next and previous are relative to a current id. Every read
 * takes optional include paths for related entities, and list reads take an includeDeleted flag
 * that defaults to false.
 */
using Shared.Data.Entities;
using Shared.Common;
using Shared.Data.Filters;
using Shared.Data.Common;

namespace Shared.Interfaces
{
    public interface ICustomerService
    {
        public Task<Customer> FindByIdAsync(Guid seriesId, string[] includes = null);
        public Task<Customer> FindByCodeAsync(string code, string[] includes = null);
        public Task<Customer> FindByVatNumberAsync(string vatNumber, string[] includes = null);
        public Task<List<Customer>> GetUpdatedSinceAsync(DateTime dateTime, string[] includes = null, bool includeDeleted = false);
        /// <summary>
        /// Filtering goes through a CustomerFilter, which may be null.
        /// </summary>
        public Task<List<Customer>> GetAllAsync(CustomerFilter filter = null, string[] includes = null, bool includeDeleted = false);
        public Task<PaginatedResult<Customer>> GetPaginatedAsync(int pageNumber, int pageSize, string search = null, CustomerFilter filter = null, string[] includes = null);

        /// <summary>
        /// Same paging as GetPaginatedAsync, but it orders by criteria instead of applying a
        /// CustomerFilter.
        /// </summary>
        public Task<PaginatedResult<Customer>> GetPaginated2Async(int pageNumber, int pageSize, string search = null, List<OrderCriterion<Customer>> orderCriteria = null, string[] includes = null);

        public Task<Customer> GetFirstAsync(List<OrderCriterion<Customer>> orderCriteria = null, string[] includes = null);
        public Task<Customer> GetLastAsync(List<OrderCriterion<Customer>> orderCriteria = null, string[] includes = null);
        public Task<Customer> GetNextAsync(Guid currentId, List<OrderCriterion<Customer>> orderCriteria = null, string[] includes = null);
        public Task<Customer> GetPreviousAsync(Guid currentId, List<OrderCriterion<Customer>> orderCriteria = null, string[] includes = null);
        public Task<Customer> AddAsync(Customer customer);
        public Task<Customer> UpdateAsync(Customer customer);
        public Task<Customer> SaveAsync(Customer customer);
        /// <summary>
        /// The result pairs the number of created customers with the number of updated ones;
        /// deletes go through DeleteAsync one customer at a time.
        /// </summary>
        public Task<(int created, int updated)> SaveManyAsync(List<Customer> customers);
        public Task<bool> DeleteAsync(Customer customer);

    }
}
