using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

/// <summary>
/// The company row, with only the shared repository contract.
/// </summary>
public interface ICompanyRepository : IBaseEntityRepository<Company>
{
}
