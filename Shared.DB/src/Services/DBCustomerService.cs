/*
 * Provides customer lookups, paging and saving on top of the customer repository, and keeps each
 * customer's shipping addresses in step with it. Lookups and filtered listing go straight to the
 * repository. Paging first counts the matches so it can clamp the requested page. AddAsync and
 * UpdateAsync both go through _saveAsync, which saves the customer and syncs its CustomerAddress
 * records in one database transaction; only after that commits do they raise a created or updated
 * event through the inherited event store.
 */
using Shared.Common;
using Shared.DB.Interfaces;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Events;
using Shared.Events.Interfaces;
using Shared.Interfaces;
namespace Shared.DB.Services;

public class DBCustomerService : DBBaseEntityService<Customer>, ICustomerService
{
  private readonly IAddressRepository _addressRepository;
  private readonly ICustomerRepository _customerRepository;
  private readonly ICustomerShippingAddressRepository _customerShippingAddressRepository;

  public DBCustomerService(
    AppDbContext dbContext,
    IAddressRepository addressRepository,
    ICustomerRepository customerRepository,
    ICustomerShippingAddressRepository customerShippingAddressRepository,
    IEntityEventStore entityEventStore
  ) : base(dbContext, customerRepository, entityEventStore)
  {
    _addressRepository = addressRepository;
    _customerRepository = customerRepository;
    _customerShippingAddressRepository = customerShippingAddressRepository;
  }

  public async Task<Customer?> FindByCodeAsync(string code, string[]? includes = null) =>
    await _customerRepository.FindByCodeAsync(code, includes);

  public async Task<Customer?> FindByVatNumberAsync(string vatNumber, string[]? includes = null) =>
  await _customerRepository.FindByVatNumberAsync(vatNumber, includes);
  public async Task<List<Customer>> GetAllAsync(CustomerFilter? filter = null, string[]? includes = null, bool includeDeleted = false) =>
    await _customerRepository.GetAllAsync(filter, includes, includeDeleted);

  /// <summary>
  /// Counts matches for the same search and filter, works out the page count and clamps pageNumber
  /// before fetching. For example, 45 items at pageSize 20 give ceil(2.25) = 3 pages, and zero
  /// items still report one page.
  /// </summary>
  public async Task<PaginatedResult<Customer>> GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, CustomerFilter? filter = null, string[]? includes = null)
  {
    var totalItemCount = await _customerRepository.GetCountAsync(search, filter);
    // pageSize must not be zero, because decimal division by zero throws.
    int totalPages = (int)Math.Ceiling((decimal)totalItemCount / pageSize);

    if (totalPages <= 0)
      totalPages = 1;

    // Seite -1 gibt die letzte Seite zurück
    if (pageNumber == -1)
      pageNumber = totalPages;

    // Seite muss innerhalb der verfügbaren Seiten liegen
    pageNumber = Math.Min(pageNumber, totalPages);

    // Pagina kann nicht negativ sein
    if (pageNumber < 1)
      pageNumber = 1;


    List<Customer> items = new List<Customer>();

    // If the page query throws, the exception is written to the console and the result carries an
    // empty item list with the computed counts.
    try
    {

      items = await _customerRepository.GetPaginatedAsync(pageNumber, pageSize, search, filter, includes);
    }
    catch (Exception ex)
    {
      Console.WriteLine(ex);
    }

    return new PaginatedResult<Customer>
    {
      Items = items,
      TotalPages = totalPages,
      CurrentPage = pageNumber,
      PageSize = pageSize,
      TotalItems = totalItemCount
    };
  }

  /// <summary>
  /// The event is raised only after _saveAsync has committed. Whether an insert or an update
  /// happens depends on the customer's Id, not on which of these two methods is called.
  /// </summary>
  public override async Task<Customer> AddAsync(Customer customer)
  {
    var result = await _saveAsync(customer);
    await _entityEventStore.Raise<EntityCreatedEvent<Customer>>(new(result));
    return result;
  }

  public override async Task<Customer> UpdateAsync(Customer customer)
  {
    var result = await _saveAsync(customer);
    await _entityEventStore.Raise<EntityUpdatedEvent<Customer>>(new(result));
    return result;
  }

  private async Task<Customer> _saveAsync(Customer customer)
  {
    if (customer is null)
    {
      throw new ArgumentNullException(nameof(customer));
    }



    // Customer and address changes commit together. Any exception, including one from the address
    // sync, rolls both back and is rethrown.
    using var transaction = await _dbContext.Database.BeginTransactionAsync();
    try
    {

      // The address list is detached before saving, so the customer is written without it. A null
      // list counts as empty, which makes the sync delete every stored address. The caller's
      // instance is left with CustomerAddresses set to null.
      var customerShippingAddresses = customer.CustomerAddresses ?? new List<CustomerAddress>();
      customer.CustomerAddresses = null;

      if (customer.Id == null)
      {
        // add customer
        customer = await _customerRepository.AddAsync(customer);
      }
      else
      {
        // update customer
        customer = await _customerRepository.UpdateAsync(customer);
      }
      // Runs after the save so the customer has an Id to attach the addresses to.
      await SyncCustomerShippingAddresses(customer, customerShippingAddresses);

      await transaction.CommitAsync();
      return customer;
    }
    catch (Exception)
    {
      await transaction.RollbackAsync();
      throw;
    }
  }




  /// <summary>
  /// Example: stored addresses are A and B, and the incoming list holds B plus one address without
  /// an Id. A is deleted, the new one is added and B is updated. An incoming Id that matches no
  /// stored row still goes to update.
  /// </summary>
  private async Task SyncCustomerShippingAddresses(Customer customer, List<CustomerAddress> recordsToSync)
  {

    var currentRecords = await _customerShippingAddressRepository.GetByCustomerIdAsync(customer.Id!.Value);
    var recordsToAdd = recordsToSync.Where(ps => ps.Id == null).ToList();
    var recordsToUpdate = recordsToSync.Where(ps => ps.Id != null).ToList();
    var updateIds = recordsToUpdate.Select(ps => ps.Id!.Value).ToList();

    // Stored rows without an Id are never deleted.
    var recordsToDelete = currentRecords.Where(cps =>
    {
      if (cps.Id.HasValue)
      {
        return !updateIds.Contains(cps.Id.Value);
      }
      return false;
    }
    ).ToList();

    // Deletes run first, then adds, then updates.
    foreach (var recordToDelete in recordsToDelete)
    {
      await _customerShippingAddressRepository.DeleteAsync(recordToDelete);
    }

    foreach (var recordToAdd in recordsToAdd)
    {
      recordToAdd.CustomerId = customer.Id;

      await SaveCustomerAddressAsync(recordToAdd);
    }

    foreach (var recordToUpdate in recordsToUpdate)
    {
      recordToUpdate.CustomerId = customer.Id;
      await SaveCustomerAddressAsync(recordToUpdate);
    }
  }

  /// <summary>
  /// Clears the Customer navigation, copies a Country object's Id into CountryId and clears
  /// Country, then adds or updates by Id. It throws ArgumentNullException when CustomerId is null.
  /// </summary>
  private async Task<CustomerAddress> SaveCustomerAddressAsync(CustomerAddress customerAddress)
  {
    customerAddress.Customer = null;


    if (customerAddress.CustomerId == null)
    {
      throw new ArgumentNullException(nameof(customerAddress.CustomerId));
    }
    if (customerAddress.Country != null)
    {
      customerAddress.CountryId = customerAddress.Country!.Id;
      customerAddress.Country = null;
    }

    if (customerAddress.Id == null)
    {
      customerAddress = await _customerShippingAddressRepository.AddAsync(customerAddress);
    }
    else
    {
      customerAddress = await _customerShippingAddressRepository.UpdateAsync(customerAddress);
    }

    return customerAddress;
  }

}
