using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

/// <summary>
/// Terminal types, with only the shared repository contract.
/// </summary>
public interface ITerminalTypeRepository : IBaseEntityRepository<TerminalType>
{
}
