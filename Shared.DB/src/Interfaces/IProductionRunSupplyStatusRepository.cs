using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

/// <summary>
/// Production run supply statuses, with only the shared repository contract.
/// </summary>
public interface IProductionRunSupplyStatusRepository : IBaseEntityRepository<ProductionRunSupplyStatus>
{
}
