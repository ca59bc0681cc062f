/*
 * Declares one async listing of ProductType records, with an optional includeDeleted flag.
 */
using Shared.Data.Entities;

namespace Shared.Interfaces;

public interface IProductTypeService
{
    Task<List<ProductType>> GetAllAsync(string[] includes = null, bool includeDeleted = false);
}
