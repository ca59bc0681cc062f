using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

/// <summary>
/// Stock tracking types, with only the shared repository contract.
/// </summary>
public interface IStockTrackingTypeRepository : IBaseEntityRepository<StockTrackingType>
{
}
