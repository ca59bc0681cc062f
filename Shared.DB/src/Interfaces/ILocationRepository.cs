/*
 * Extends the base repository for Location with all, count and paged queries that take an optional
 * LocationFilter; the paged query names its includes parameter includeProperties.
 */
using Shared.Data.Entities;
using Shared.Data.Filters;

namespace Shared.DB.Interfaces;

public interface ILocationRepository : IBaseEntityRepository<Location>
{
  Task<List<Location>> GetAllAsync(LocationFilter? filter = null, string[]? includes = null, bool includeDeleted = false);
  Task<int> GetCountAsync(string? search = null, LocationFilter? filter = null);
  Task<List<Location>> GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, LocationFilter? filter = null, string[]? includeProperties = null);
}
