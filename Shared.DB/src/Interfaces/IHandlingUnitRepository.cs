/*
 * Extends the base repository for HandlingUnit with a single lookup by label code. It adds all,
 * last-updated and updated-since queries narrowed by an optional HandlingUnitFilter.
 */
using Shared.Data.Entities;
using Shared.Data.Filters;

namespace Shared.DB.Interfaces;

public interface IHandlingUnitRepository : IBaseEntityRepository<HandlingUnit>
{
  Task<HandlingUnit?> FindByLabelCodeAsync(string labelCode, string[]? includes = null);
  Task<List<HandlingUnit>> GetAllAsync(HandlingUnitFilter? filter = null, string[]? includes = null, bool includeDeleted = false);
  Task<DateTime?> GetLastUpdatedAtAsync(HandlingUnitFilter? filter = null, bool includeDeleted = false);
  Task<List<HandlingUnit>> GetUpdatedSinceAsync(DateTime dateTime, HandlingUnitFilter? filter = null, string[]? includes = null, bool includeDeleted = false);
  /// <summary>
  /// Takes whole Series and Location entities plus a date, not their ids, and returns a plain int.
  /// </summary>
  Task<int> GetLastCounterAsync(Series series, Location location, DateTime date);
}
