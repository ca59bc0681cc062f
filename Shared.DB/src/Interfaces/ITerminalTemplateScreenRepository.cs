using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

/// <summary>
/// Screens of terminal templates, with only the shared repository contract.
/// </summary>
public interface ITerminalTemplateScreenRepository : IBaseEntityRepository<TerminalTemplateScreen>
{
}
