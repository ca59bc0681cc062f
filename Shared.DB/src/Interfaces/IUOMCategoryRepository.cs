using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

/// <summary>
/// Unit of measure categories, with only the shared repository contract.
/// </summary>
public interface IUOMCategoryRepository : IBaseEntityRepository<UOMCategory>
{
}
