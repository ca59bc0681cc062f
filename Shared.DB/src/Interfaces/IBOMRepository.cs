using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

/// <summary>
/// Bills of materials, listed per product.
/// </summary>
public interface IBOMRepository : IBaseEntityRepository<BOM>
{
  Task<List<BOM>> GetByProductIdAsync(Guid productId, string[]? includes = null);
}
