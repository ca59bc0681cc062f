/*
 * Extends the base repository for ProductPackagingLine with the list of lines for one product
 * packaging id.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

public interface IProductPackagingLineRepository : IBaseEntityRepository<ProductPackagingLine>
{
  Task<List<ProductPackagingLine>> GetByProductPackagingIdAsync(Guid productPackagingId, string[]? includes = null);
}
