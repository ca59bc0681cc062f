using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

/// <summary>
/// Drivers, with only the shared repository contract.
/// </summary>
public interface IDriverRepository : IBaseEntityRepository<Driver>
{
}
