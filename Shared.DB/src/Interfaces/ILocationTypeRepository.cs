using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

/// <summary>
/// Location types, with only the shared repository contract.
/// </summary>
public interface ILocationTypeRepository : IBaseEntityRepository<LocationType>
{
}
