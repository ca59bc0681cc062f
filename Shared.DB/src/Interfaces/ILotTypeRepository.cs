using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

/// <summary>
/// Lot types, with only the shared repository contract.
/// </summary>
public interface ILotTypeRepository : IBaseEntityRepository<LotType>
{
}
