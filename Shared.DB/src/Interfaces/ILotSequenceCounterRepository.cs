using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

/// <summary>
/// One sequence counter per production date; null when none exists yet.
/// </summary>
public interface ILotSequenceCounterRepository : IBaseEntityRepository<LotSequenceCounter>
{
  Task<LotSequenceCounter?> FindByProductionDateAsync(DateTime productionDate, string[]? includes = null);
  /// <summary>
  /// The counter of one (production date, packing centre, series), untracked; a null id matches
  /// only a counter whose id is null too. Null when none exists yet.
  /// </summary>
  Task<LotSequenceCounter?> FindByKeyAsync(DateTime productionDate, Guid? packingCenterLocationId, Guid? seriesId);
}
