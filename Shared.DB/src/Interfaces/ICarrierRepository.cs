/*
 * Extends the base repository for Carrier with single lookups by code and by VAT number, plus all,
 * count and paged queries that also accept an optional CarrierFilter.
 */
using Shared.Data.Entities;
using Shared.Data.Filters;

namespace Shared.DB.Interfaces;

public interface ICarrierRepository : IBaseEntityRepository<Carrier>
{
  Task<Carrier?> FindByCodeAsync(string code, string[]? includes = null);
  Task<Carrier?> FindByVatNumberAsync(string vatNumber, string[]? includes = null);
  Task<List<Carrier>> GetAllAsync(CarrierFilter? filter = null, string[]? includes = null, bool includeDeleted = false);
  Task<int> GetCountAsync(string? search = null, CarrierFilter? filter = null);
  Task<List<Carrier>> GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, CarrierFilter? filter = null, string[]? includes = null);
}
