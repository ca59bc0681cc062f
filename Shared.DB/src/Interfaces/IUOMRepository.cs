using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

/// <summary>
/// Units of measure, with only the shared repository contract.
/// </summary>
public interface IUOMRepository : IBaseEntityRepository<UOM>
{
}
