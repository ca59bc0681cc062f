using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

/// <summary>
/// Egg defects, with only the shared repository contract.
/// </summary>
public interface IEggDefectRepository : IBaseEntityRepository<EggDefect>
{
}
