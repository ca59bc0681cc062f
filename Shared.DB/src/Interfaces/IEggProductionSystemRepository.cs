using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

/// <summary>
/// Egg production systems, with only the shared repository contract.
/// </summary>
public interface IEggProductionSystemRepository : IBaseEntityRepository<EggProductionSystem>
{
}
