using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

/// <summary>
/// Product types, with only the shared repository contract.
/// </summary>
public interface IProductTypeRepository : IBaseEntityRepository<ProductType>
{
}
