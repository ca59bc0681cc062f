/*
 * Extends the base repository for CustomerAddress with the list of addresses for one customer id.
 */
using Shared.Data.Entities;

namespace Shared.DB.Interfaces;

public interface ICustomerShippingAddressRepository : IBaseEntityRepository<CustomerAddress>
{
  Task<List<CustomerAddress>> GetByCustomerIdAsync(Guid customerId, string[]? includes = null);
}
