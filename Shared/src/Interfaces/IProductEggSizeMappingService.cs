/*
 * Declares async access to ProductEggSizeMapping records: filtered and changed-since listings,
 * lookup by Guid, listing by product Guid, and add, update and delete.
 */
using Shared.Common;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Data.ValueObjects;

namespace Shared.Interfaces;

public interface IProductEggSizeMappingService
{
    Task <List<ProductEggSizeMapping>> GetAllAsync(ProductEggSizeMappingFilter filter = null, string[] includes = null, bool includeDeleted = false);
    Task<List<ProductEggSizeMapping>> GetUpdatedSinceAsync(DateTime dateTime, string[] includes = null, bool includeDeleted = false);
    Task<ProductEggSizeMapping> FindByIdAsync(Guid id, string[] includes = null);
    /// <summary>
    /// The result is a list, so zero or more mappings can come back for one product Guid.
    /// </summary>
    Task<List<ProductEggSizeMapping>> GetByProductIdAsync(Guid productId, string[] includes = null);
    Task<ProductEggSizeMapping> AddAsync(ProductEggSizeMapping productEggSizeMapping);
    Task<ProductEggSizeMapping> UpdateAsync(ProductEggSizeMapping productEggSizeMapping);
    /// <summary>
    /// Delete returns a bool, while add and update return a ProductEggSizeMapping.
    /// </summary>
    Task<bool> DeleteAsync(ProductEggSizeMapping productEggSizeMapping);
}
