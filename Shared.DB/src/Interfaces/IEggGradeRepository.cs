using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

/// <summary>
/// Egg grades, with only the shared repository contract.
/// </summary>
public interface IEggGradeRepository : IBaseEntityRepository<EggGrade>
{
}
