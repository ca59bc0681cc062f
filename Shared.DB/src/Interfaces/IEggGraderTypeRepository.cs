using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

/// <summary>
/// Egg grader types, with only the shared repository contract.
/// </summary>
public interface IEggGraderTypeRepository : IBaseEntityRepository<EggGraderType>
{
}
