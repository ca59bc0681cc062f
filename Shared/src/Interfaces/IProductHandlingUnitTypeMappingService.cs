/*
 * Declares async access to ProductHandlingUnitTypeMapping records: lookup by Guid, filtered,
 * changed-since and paginated listings, and add, update and delete. No save or ordered-navigation
 * methods are declared.
 */
using Shared.Common;
using Shared.Data.Entities;
using Shared.Data.Filters;

namespace Shared.Interfaces;

public interface IProductHandlingUnitTypeMappingService
{
    Task<ProductHandlingUnitTypeMapping> FindByIdAsync(Guid seriesId, string[] includes = null);
    Task<List<ProductHandlingUnitTypeMapping>> GetAllAsync(ProductHandlingUnitTypeMappingFilter filter = null, string[] includes = null, bool includeDeleted = false);
    Task<List<ProductHandlingUnitTypeMapping>> GetUpdatedSinceAsync(DateTime dateTime, string[] includes = null, bool includeDeleted = false);
    /// <summary>
    /// The paged query takes an optional search string but no ProductHandlingUnitTypeMappingFilter,
    /// unlike GetAllAsync.
    /// </summary>
    Task<PaginatedResult<ProductHandlingUnitTypeMapping>> GetPaginatedAsync(int pageNumber, int pageSize, string search = null, string[] includeProperties = null);
    Task<bool> DeleteAsync(ProductHandlingUnitTypeMapping entity);
    Task<ProductHandlingUnitTypeMapping> AddAsync(ProductHandlingUnitTypeMapping entity);
    Task<ProductHandlingUnitTypeMapping> UpdateAsync(ProductHandlingUnitTypeMapping entity);
}
