using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

/// <summary>
/// Terminal screens, with only the shared repository contract.
/// </summary>
public interface ITerminalScreenRepository : IBaseEntityRepository<TerminalScreen>
{
}
