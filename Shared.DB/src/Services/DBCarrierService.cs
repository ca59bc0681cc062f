using Shared.Common;
using Shared.DB.Interfaces;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Events;
using Shared.Events.Interfaces;
using Shared.Interfaces;
namespace Shared.DB.Services;

/// <summary>
/// Carrier service: lookups by code and VAT number, filtered paging, and saves that keep only the
/// country foreign keys, raising a created or updated event after the write.
/// </summary>
public class DBCarrierService : DBBaseEntityService<Carrier>, ICarrierService
{
  private readonly ICarrierRepository _carrierRepository;

  public DBCarrierService(
    AppDbContext dbContext,
    ICarrierRepository carrierRepository,
    IEntityEventStore entityEventStore
  ) : base(dbContext, carrierRepository, entityEventStore)
  {
    _carrierRepository = carrierRepository;
  }

  public async Task<Carrier?> FindByCodeAsync(string code, string[]? includes = null) =>
    await _carrierRepository.FindByCodeAsync(code, includes);

  public async Task<Carrier?> FindByVatNumberAsync(string vatNumber, string[]? includes = null) =>
    await _carrierRepository.FindByVatNumberAsync(vatNumber, includes);

  public async Task<List<Carrier>> GetAllAsync(CarrierFilter? filter = null, string[]? includes = null, bool includeDeleted = false) =>
    await _carrierRepository.GetAllAsync(filter, includes, includeDeleted);

  /// <summary>
  /// Clamps the page number into 1..totalPages, with at least one page; page -1 asks for the last
  /// page. A pageSize of zero makes the division throw.
  /// </summary>
  public async Task<PaginatedResult<Carrier>> GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, CarrierFilter? filter = null, string[]? includes = null)
  {
    var totalItemCount = await _carrierRepository.GetCountAsync(search, filter);
    int totalPages = (int)Math.Ceiling((decimal)totalItemCount / pageSize);

    if (totalPages <= 0)
      totalPages = 1;

    if (pageNumber == -1)
      pageNumber = totalPages;

    pageNumber = Math.Min(pageNumber, totalPages);

    if (pageNumber < 1)
      pageNumber = 1;

    List<Carrier> items = new List<Carrier>();

    // A failed page query is written to the console and returns an empty item list, not an
    // exception, with the totals already computed.
    try
    {
      items = await _carrierRepository.GetPaginatedAsync(pageNumber, pageSize, search, filter, includes);
    }
    catch (Exception ex)
    {
      Console.WriteLine(ex);
    }

    return new PaginatedResult<Carrier>
    {
      Items = items,
      TotalPages = totalPages,
      CurrentPage = pageNumber,
      PageSize = pageSize,
      TotalItems = totalItemCount
    };
  }

  /// <summary>
  /// The event is raised only after the write has succeeded, so a failed save raises nothing.
  /// </summary>
  public override async Task<Carrier> AddAsync(Carrier carrier)
  {
    var result = await _saveAsync(carrier);
    await _entityEventStore.Raise<EntityCreatedEvent<Carrier>>(new(result));
    return result;
  }

  public override async Task<Carrier> UpdateAsync(Carrier carrier)
  {
    var result = await _saveAsync(carrier);
    await _entityEventStore.Raise<EntityUpdatedEvent<Carrier>>(new(result));
    return result;
  }

  /// <summary>
  /// Same as the base SaveManyAsync (one transaction, one aggregate event after the commit), with
  /// the country navigations turned into foreign keys first.
  /// </summary>
  public new async Task<(int created, int updated)> SaveManyAsync(List<Carrier> carriers)
  {
    ArgumentNullException.ThrowIfNull(carriers);
    foreach (var carrier in carriers)
    {
      KeepCountryForeignKeys(carrier);
    }
    return await base.SaveManyAsync(carriers);
  }

  /// <summary>
  /// Shared by add and update. Id null means insert, otherwise update.
  /// </summary>
  private async Task<Carrier> _saveAsync(Carrier carrier)
  {
    ArgumentNullException.ThrowIfNull(carrier);

    KeepCountryForeignKeys(carrier);

    return carrier.Id == null
      ? await _carrierRepository.AddAsync(carrier)
      : await _carrierRepository.UpdateAsync(carrier);
  }

  /// <summary>
  /// Entity Framework can't handle these if they are not null, so only the foreign keys are kept
  /// and saving a carrier never writes a country itself.
  /// </summary>
  private static void KeepCountryForeignKeys(Carrier carrier)
  {
    if (carrier.Country != null)
    {
      carrier.CountryId = carrier.Country.Id;
      carrier.Country = null;
    }
    if (carrier.AddressCountry != null)
    {
      carrier.AddressCountryId = carrier.AddressCountry.Id;
      carrier.AddressCountry = null;
    }
  }
}
