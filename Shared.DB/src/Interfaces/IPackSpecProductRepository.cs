/*
 * Extends the base repository for PackSpecProduct with list lookups from either side of the
 * pairing: by product id or by pack spec id.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

public interface IPackSpecProductRepository : IBaseEntityRepository<PackSpecProduct>
{
  Task<List<PackSpecProduct>> GetByProductIdAsync(Guid productId, string[]? includes = null);
  Task<List<PackSpecProduct>> GetByPackSpecIdAsync(Guid packSpecId, string[]? includes = null);
}
