/*
 * Extends the base repository for ProductPackaging with the list of packagings for one product id.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

public interface IProductPackagingRepository : IBaseEntityRepository<ProductPackaging>
{
  Task<List<ProductPackaging>> GetByProductIdAsync(Guid productId, string[]? includes = null);
}
