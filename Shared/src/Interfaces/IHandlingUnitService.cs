/*
 * Declares async access to HandlingUnit records by label code or by a set of Guids. It also
 * declares filtered and changed-since listings, a latest-update timestamp query, and a bulk sync
 * that returns a HandlingUnit list.
 */
using Shared.Data.Entities;
using Shared.Data.Filters;

namespace Shared.Interfaces;

public interface IHandlingUnitService
{
    Task<HandlingUnit> FindByLabelCodeAsync(string labelCode, string[] includes = null);
    Task<List<HandlingUnit>> GetAllAsync(HandlingUnitFilter filter = null, string[] includes = null, bool includeDeleted = false);
    /// <summary>
    /// The result is a nullable DateTime, so callers must handle a null value.
    /// </summary>
    Task<DateTime?> GetLastUpdatedAtAsync(HandlingUnitFilter filter = null, bool includeDeleted = false);
    Task<List<HandlingUnit>> GetByIdsAsync(IEnumerable<Guid> ids, string[] includes = null);
    Task<List<HandlingUnit>> GetUpdatedSinceAsync(DateTime dateTime, HandlingUnitFilter filter = null, string[] includes = null, bool includeDeleted = false);
    Task<List<HandlingUnit>> SyncManyAsync(List<HandlingUnit> handlingUnits);
}
