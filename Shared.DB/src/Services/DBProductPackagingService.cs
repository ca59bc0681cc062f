/*
 * Exposes product packagings through IProductPackagingService using only the behaviour inherited
 * from DBBaseEntityService, adding no queries or save rules.
 */
using Shared.DB.Interfaces;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.Interfaces;
using Shared.Events.Interfaces;
namespace Shared.DB.Services;

/// <summary>
/// Product packaging service with only the base entity operations.
/// </summary>
public class DBProductPackagingService : DBBaseEntityService<ProductPackaging>, IProductPackagingService
{
  /// <summary>
  /// Nothing is stored here; the base class keeps the context, repository and event store it is
  /// given.
  /// </summary>
  public DBProductPackagingService(
    AppDbContext dbContext,
    IProductPackagingRepository productPackagingRepository,
    IEntityEventStore entityEventStore
  ) : base(dbContext, productPackagingRepository, entityEventStore)
  {
  }
}
