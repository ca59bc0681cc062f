using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

/// <summary>
/// Egg sizes, with only the shared repository contract.
/// </summary>
public interface IEggSizeRepository : IBaseEntityRepository<EggSize>
{
}
