using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

/// <summary>
/// Terminal states, with only the shared repository contract.
/// </summary>
public interface ITerminalStateRepository : IBaseEntityRepository<TerminalState>
{
}
