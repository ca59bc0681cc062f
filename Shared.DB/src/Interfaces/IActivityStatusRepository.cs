using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

/// <summary>
/// Activity statuses, with only the shared repository contract.
/// </summary>
public interface IActivityStatusRepository : IBaseEntityRepository<ActivityStatus>
{
}
