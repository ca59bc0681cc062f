/*
 * Declares read-only async access to LocationType records: one by Guid, all of them, or those past
 * a DateTime cut-off.
 */
using Shared.Common;
using Shared.Data.Entities;

namespace Shared.Interfaces;

public interface ILocationTypeService
{
    Task<LocationType> FindByIdAsync(Guid id, string[] includes = null);
    Task<List<LocationType>> GetAllAsync(string[] includes = null, bool includeDeleted = false);
    Task<List<LocationType>> GetUpdatedSinceAsync(DateTime dateTime, string[] includes = null, bool includeDeleted = false);
}
