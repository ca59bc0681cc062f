using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

/// <summary>
/// Terminal templates, with only the shared repository contract.
/// </summary>
public interface ITerminalTemplateRepository : IBaseEntityRepository<TerminalTemplate>
{
}
