using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

/// <summary>
/// Production run statuses, with only the shared repository contract.
/// </summary>
public interface IProductionRunStatusRepository : IBaseEntityRepository<ProductionRunStatus>
{
}
