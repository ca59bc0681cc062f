/*
 * Declares one async listing of ProductPackaging records, with an optional includeDeleted flag.
 */
using Shared.Common;
using Shared.Data.Common;
using Shared.Data.Entities;

namespace Shared.Interfaces;

public interface IProductPackagingService
{
    Task<List<ProductPackaging>> GetAllAsync(string[] includes = null, bool includeDeleted = false);
}
