/*
 * Extends the base repository for PackSpecOperationType with the list of entries for one pack spec
 * id.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

public interface IPackSpecOperationTypeRepository : IBaseEntityRepository<PackSpecOperationType>
{
  Task<List<PackSpecOperationType>> GetByPackSpecIdAsync(Guid packSpecId, string[]? includes = null);
}
