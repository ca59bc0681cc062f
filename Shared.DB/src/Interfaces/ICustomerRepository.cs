/*
 * Extends the base repository for Customer with single lookups by code and by VAT number, plus
 * all, count and paged queries that also accept an optional CustomerFilter.
 */
using Shared.Data.Entities;
using Shared.Data.Filters;

namespace Shared.DB.Interfaces;

public interface ICustomerRepository : IBaseEntityRepository<Customer>
{
  Task<Customer?> FindByCodeAsync(string code, string[]? includes = null);
  Task<Customer?> FindByVatNumberAsync(string vatNumber, string[]? includes = null);
  Task<List<Customer>> GetAllAsync(CustomerFilter? filter = null, string[]? includes = null, bool includeDeleted = false);
  Task<int> GetCountAsync(string? search = null, CustomerFilter? filter = null);
  Task<List<Customer>> GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, CustomerFilter? filter = null, string[]? includes = null);
}
