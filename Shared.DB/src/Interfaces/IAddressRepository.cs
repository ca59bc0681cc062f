using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

/// <summary>
/// Addresses, with only the shared repository contract.
/// </summary>
public interface IAddressRepository : IBaseEntityRepository<Address>
{
}
