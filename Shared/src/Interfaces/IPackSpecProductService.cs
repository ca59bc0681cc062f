/*
 * Declares async listings of PackSpecProduct records: either all of them or those for one product
 * Guid.
 */
using Shared.Data.Entities;

namespace Shared.Interfaces;

public interface IPackSpecProductService
{
    Task<List<PackSpecProduct>> GetAllAsync(string[] includes = null, bool includeDeleted = false);
    Task<List<PackSpecProduct>> GetByProductIdAsync(Guid productId, string[] includes = null);
}
