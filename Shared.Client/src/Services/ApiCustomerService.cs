/*
 * Forwards customer lookups, filtered and paged lists, record navigation and changes to the
 * matching Customer methods on the API client's hub. Each write that the hub completes without
 * throwing raises an event on the injected event store, so other client parts can react. Reads
 * raise nothing.
 */
using Shared.Client.Interfaces;
using Shared.Common;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Events;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.Client.Services;

public class ApiCustomerService : ICustomerService
{
    private readonly IApiClient _apiClient;
    private readonly IEntityEventStore _entityEventStore;

    public ApiCustomerService(IApiClient apiClient, 
                              IEntityEventStore entityEventStore)
    {
        _apiClient = apiClient;
        _entityEventStore = entityEventStore;
    }

    public async Task<Customer?> FindByIdAsync(Guid id, string[]? includes = null)
    {
        var result = await _apiClient.Hub.Customer_FindByIdAsync(id, includes);

        return result;
    }

    /// <summary>
    /// Code and VAT number lookups send the string as given, with no trimming or case change, and
    /// return null when the hub finds nothing.
    /// </summary>
    public async Task<Customer?> FindByCodeAsync(string code, string[]? includes = null)
    {
        var result = await _apiClient.Hub.Customer_FindByCodeAsync(code, includes);

        return result;
    }

    public async Task<Customer?> FindByVatNumberAsync(string vatNumber, string[]? includes = null)
    {
        var result = await _apiClient.Hub.Customer_FindByVatNumberAsync(vatNumber, includes);

        return result;
    }

    public async Task<List<Customer>> GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false)
    {
        var result = await _apiClient.Hub.Customer_GetUpdatedSinceAsync(dateTime, includes, includeDeleted);

        return result;
    }
    
    public async Task<List<Customer>> GetAllAsync(CustomerFilter? filter = null, string[]? includes = null, bool includeDeleted = false)
    {
        var result = await _apiClient.Hub.Customer_GetAllAsync(filter, includes, includeDeleted);

        return result;
    }

    public async Task<PaginatedResult<Customer>> GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, CustomerFilter? filter = default, string[]? includes = null)
    {
        var result = await _apiClient.Hub.Customer_GetPaginatedAsync(pageNumber, pageSize, search, filter, includes);

        return result;
    }

    /// <summary>
    /// Ordering criteria are converted to SerializableOrderCriterion before the hub call, and a
    /// null list is forwarded as null. The first, last, next and previous methods send their
    /// OrderCriterion list without converting it.
    /// </summary>
    public async Task<PaginatedResult<Customer>> GetPaginated2Async(int pageNumber, int pageSize, string? search = null, List<OrderCriterion<Customer>>? orderCriteria = null, string[]? includes = null)
    {
        var serializableCriteria = orderCriteria?.Select(oc => SerializableOrderCriterion.FromOrderCriterion(oc)).ToList();

        var result = await _apiClient.Hub.Customer_GetPaginated2Async(pageNumber, pageSize, search, serializableCriteria, includes);

        return result;
    }

    public async Task<Customer?> GetFirstAsync(List<OrderCriterion<Customer>>? orderCriteria = null, string[]? includes = null)
    {
        var result = await _apiClient.Hub.Customer_GetFirstAsync(orderCriteria, includes);

        return result;
    }

    public async Task<Customer?> GetLastAsync(List<OrderCriterion<Customer>>? orderCriteria = null, string[]? includes = null)
    {
        var result = await _apiClient.Hub.Customer_GetLastAsync(orderCriteria, includes);

        return result;
    }

    /// <summary>
    /// Next and previous take only the current id and the ordering, so the hub locates the current
    /// customer in that order itself.
    /// </summary>
    public async Task<Customer?> GetNextAsync(Guid currentId, List<OrderCriterion<Customer>>? orderCriteria = null, string[]? includes = null)
    {
        var result = await _apiClient.Hub.Customer_GetNextAsync(currentId, orderCriteria, includes);

        return result;
    }

    public async Task<Customer?> GetPreviousAsync(Guid currentId, List<OrderCriterion<Customer>>? orderCriteria = null, string[]? includes = null)
    {
        var result = await _apiClient.Hub.Customer_GetPreviousAsync(currentId, orderCriteria, includes);

        return result;
    }
        
    /// <summary>
    /// The created event wraps the customer argument, not the returned result. Listeners see the
    /// object the caller sent.
    /// </summary>
    public async Task<Customer> AddAsync(Customer customer)
    {
        var result = await _apiClient.Hub.Customer_AddAsync(customer);

        _entityEventStore.Raise(new EntityCreatedEvent<Customer>(customer));

        return result;
    }

    /// <summary>
    /// As with adding, the event is raised only after the hub call completes, and it carries the
    /// argument rather than the result.
    /// </summary>
    public async Task<Customer> UpdateAsync(Customer customer)
    {
        var result = await _apiClient.Hub.Customer_UpdateAsync(customer);

        _entityEventStore.Raise(new EntityUpdatedEvent<Customer>(customer));

        return result;
    }

    /// <summary>
    /// The customer counts as new only when Id is null. That case goes through AddAsync and raises
    /// a created event; otherwise UpdateAsync raises an updated event.
    /// </summary>
    public async Task<Customer> SaveAsync(Customer customer)
    {
        if (customer.Id == null)
        {
            return await AddAsync(customer);
        }
        else
        {
            return await UpdateAsync(customer);
        }
    }

    /// <summary>
    /// The deleted event does not depend on the returned bool, so it is raised even when the hub
    /// reports false.
    /// </summary>
    public async Task<bool> DeleteAsync(Customer customer)
    {
        var result = await _apiClient.Hub.Customer_DeleteAsync(customer);

        _entityEventStore.Raise(new EntityDeletedEvent<Customer>(customer));

        return result;
    }

    /// <summary>
    /// One event summarizes the batch. For example, a hub result of 5 saved and 1 error returns (5,
    /// 1) and raises EntitiesChangedEvent with 5, 1 and 0.
    /// </summary>
    public async Task<(int, int)> SaveManyAsync(List<Customer> customers)
    {
        (int savedCount, int errorCount) = await _apiClient.Hub.Customer_SaveManyAsync(customers);

        _entityEventStore.Raise(new EntitiesChangedEvent<Customer>(savedCount, errorCount, 0));

        return (savedCount, errorCount);
    }
}
