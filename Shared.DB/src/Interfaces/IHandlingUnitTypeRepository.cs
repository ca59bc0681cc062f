using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

/// <summary>
/// Handling unit types, with only the shared repository contract.
/// </summary>
public interface IHandlingUnitTypeRepository : IBaseEntityRepository<HandlingUnitType>
{
}
