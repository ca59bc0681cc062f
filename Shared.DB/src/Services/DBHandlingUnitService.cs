/*
 * Serves HandlingUnit entities through DBBaseEntityService and adds queries that each forward
 * their arguments unchanged to the handling unit repository. These cover lookup by label code,
 * filtered listing, a counter per series, location and date, and change tracking by update time.
 */
using Shared.DB.Interfaces;
using Shared.Data.Entities;
using Shared.DB.Repositories;
using Shared.Interfaces;
using Shared.Data.Filters;
using Shared.Data.DbContexts;
using Shared.Events.Interfaces;
namespace Shared.DB.Services;

public class DBHandlingUnitService: DBBaseEntityService<HandlingUnit>, IHandlingUnitService
{
  private readonly IHandlingUnitRepository _handlingUnitRepository;

  public DBHandlingUnitService(
    AppDbContext dbContext, 
    IHandlingUnitRepository handlingUnitRepository,
     IEntityEventStore entityEventStore
      ) : base(dbContext, handlingUnitRepository, entityEventStore)
  {
    _handlingUnitRepository = handlingUnitRepository;
  }

  /// <summary>
  /// Returns null when the repository finds no handling unit with this label code.
  /// </summary>
  public async Task<HandlingUnit?> FindByLabelCodeAsync(string labelCode, string[]? includes = null) =>
    await _handlingUnitRepository.FindByLabelCodeAsync(labelCode, includes);

  public async Task<List<HandlingUnit>> GetAllAsync(HandlingUnitFilter? filter = null, string[]? includes = null, bool includeDeleted = false) =>
    await _handlingUnitRepository.GetAllAsync(filter, includes, includeDeleted);

  /// <summary>
  /// The counter is whatever the repository reports for this series, location and date combination.
  /// </summary>
  public async Task<int> GetLastCounterAsync(Series series, Location location, DateTime date) =>
    await _handlingUnitRepository.GetLastCounterAsync(series, location, date);

  /// <summary>
  /// Returns the repository's nullable timestamp for the filtered set, with deleted rows counted
  /// only when includeDeleted is set.
  /// </summary>
  public async Task<DateTime?> GetLastUpdatedAtAsync(HandlingUnitFilter? filter = null, bool includeDeleted = false) =>
    await _handlingUnitRepository.GetLastUpdatedAtAsync(filter, includeDeleted);

  public async Task<List<HandlingUnit>> GetUpdatedSinceAsync(DateTime dateTime, HandlingUnitFilter? filter = null, string[]? includes = null, bool includeDeleted = false) => 
    await _handlingUnitRepository.GetUpdatedSinceAsync(dateTime, filter, includes, includeDeleted);
}
