/*
 * Declares read-only async access to LotType records: one by Guid, all of them, or those past a
 * DateTime cut-off.
 */
using Shared.Common;
using Shared.Data.Entities;

namespace Shared.Interfaces;

public interface ILotTypeService
{
    Task<LotType> FindByIdAsync(Guid id, string[] includes = null);
    Task<List<LotType>> GetAllAsync(string[] includes = null, bool includeDeleted = false);
    Task<List<LotType>> GetUpdatedSinceAsync(DateTime dateTime, string[] includes = null, bool includeDeleted = false);
}
