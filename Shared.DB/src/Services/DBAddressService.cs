using Shared.DB.Interfaces;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.Interfaces;
using Shared.Events.Interfaces;
namespace Shared.DB.Services;

/// <summary>
/// Address service with only the base entity operations.
/// </summary>
public class DBAddressService : DBBaseEntityService<Address>, IAddressService
{
  public DBAddressService(
    AppDbContext dbContext,
    IAddressRepository addressRepository,
    IEntityEventStore entityEventStore
  ) : base(dbContext, addressRepository, entityEventStore)
  {
  }
}
