using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

/// <summary>
/// One sequence counter per production date; null when none exists yet.
/// </summary>
public interface ILotSequenceCounterRepository : IBaseEntityRepository<LotSequenceCounter>
{
  Task<LotSequenceCounter?> FindByProductionDateAsync(DateTime productionDate, string[]? includes = null);
}
