using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

/// <summary>
/// Production states, with only the shared repository contract.
/// </summary>
public interface IProductionStateRepository : IBaseEntityRepository<ProductionState>
{
}
