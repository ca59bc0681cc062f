/*
 * Forwards carrier lookups, filtered and paged lists, record navigation and changes to the
 * matching Carrier methods on the API client's hub. After an add, update, delete or bulk save
 * returns from the hub, an entity event is raised on the injected event store. If the hub call
 * throws, nothing is raised.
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

public class ApiCarrierService : ICarrierService
{
    private readonly IApiClient _apiClient;
    private readonly IEntityEventStore _entityEventStore;

    public ApiCarrierService(IApiClient apiClient, 
                             IEntityEventStore entityEventStore)
    {
        _apiClient = apiClient;
        _entityEventStore = entityEventStore;
    }

    public async Task<Carrier?> FindByIdAsync(Guid id, string[]? includes = null)
    {
        var result = await _apiClient.Hub.Carrier_FindByIdAsync(id, includes);
        
        return result;
    }

    public async Task<Carrier?> FindByCodeAsync(string code, string[]? includes = null)
    {
        var result = await _apiClient.Hub.Carrier_FindByCodeAsync(code, includes);
        
        return result;
    }

    public async Task<Carrier?> FindByVatNumberAsync(string vatNumber, string[]? includes = null)
    {
        var result = await _apiClient.Hub.Carrier_FindByVatNumberAsync(vatNumber, includes);
        
        return result;
    }

    /// <summary>
    /// The date is forwarded as given. Which records count as updated since then, and whether
    /// deleted ones appear, is decided by the hub from includeDeleted.
    /// </summary>
    public async Task<List<Carrier>> GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false)
    {
        var result = await _apiClient.Hub.Carrier_GetUpdatedSinceAsync(dateTime, includes, includeDeleted);

        return result;
    }
    
    public async Task<List<Carrier>> GetAllAsync(CarrierFilter? filter = null, string[]? includes = null, bool includeDeleted = false)
    {
        var result = await _apiClient.Hub.Carrier_GetAllAsync(filter, includes, includeDeleted);

        return result;
    }

    public async Task<PaginatedResult<Carrier>> GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, CarrierFilter? filter = default, string[]? includes = null)
    {
        var result = await _apiClient.Hub.Carrier_GetPaginatedAsync(pageNumber, pageSize, search, filter, includes);

        return result;
    }

    /// <summary>
    /// The OrderCriterion objects are turned into their serializable form before sending, and a
    /// null list stays null. Only this method converts them; the first, last, next and previous
    /// calls below pass the criteria as they are.
    /// </summary>
    public async Task<PaginatedResult<Carrier>> GetPaginated2Async(int pageNumber, int pageSize, string? search = null, List<OrderCriterion<Carrier>>? orderCriteria = null, string[]? includes = null)
    {
        var serializableCriteria = orderCriteria?.Select(oc => SerializableOrderCriterion.FromOrderCriterion(oc)).ToList();

        var result = await _apiClient.Hub.Carrier_GetPaginated2Async(pageNumber, pageSize, search, serializableCriteria, includes);

        return result;
    }

    public async Task<Carrier?> GetFirstAsync(List<OrderCriterion<Carrier>>? orderCriteria = null, string[]? includes = null)
    {
        var result = await _apiClient.Hub.Carrier_GetFirstAsync(orderCriteria, includes);

        return result;
    }

    public async Task<Carrier?> GetLastAsync(List<OrderCriterion<Carrier>>? orderCriteria = null, string[]? includes = null)
    {
        var result = await _apiClient.Hub.Carrier_GetLastAsync(orderCriteria, includes);

        return result;
    }

    /// <summary>
    /// The current record is identified by id alone, so the hub works out its position under the
    /// given order.
    /// </summary>
    public async Task<Carrier?> GetNextAsync(Guid currentId, List<OrderCriterion<Carrier>>? orderCriteria = null, string[]? includes = null)
    {
        var result = await _apiClient.Hub.Carrier_GetNextAsync(currentId, orderCriteria, includes);

        return result;
    }
        
    public async Task<Carrier?> GetPreviousAsync(Guid currentId, List<OrderCriterion<Carrier>>? orderCriteria = null, string[]? includes = null)
    {
        var result = await _apiClient.Hub.Carrier_GetPreviousAsync(currentId, orderCriteria, includes);

        return result;
    }

    /// <summary>
    /// The event carries the carrier passed in, while the method returns the hub's result. The two
    /// need not be the same object.
    /// </summary>
    public async Task<Carrier> AddAsync(Carrier carrier)
    {
        var result = await _apiClient.Hub.Carrier_AddAsync(carrier);

        _entityEventStore.Raise(new EntityCreatedEvent<Carrier>(carrier));

        return result;
    }

    public async Task<Carrier> UpdateAsync(Carrier carrier)
    {
        var result = await _apiClient.Hub.Carrier_UpdateAsync(carrier);

        _entityEventStore.Raise(new EntityUpdatedEvent<Carrier>(carrier));

        return result;
    }

    /// <summary>
    /// A null Id routes to AddAsync; any other Id routes to UpdateAsync. Each path raises its own
    /// created or updated event.
    /// </summary>
    public async Task<Carrier> SaveAsync(Carrier carrier)
    {
        if (carrier.Id == null)
        {
            return await AddAsync(carrier);
        }
        else
        {
            return await UpdateAsync(carrier);
        }
    }

    /// <summary>
    /// The deleted event is raised whatever bool the hub returns, false included.
    /// </summary>
    public async Task<bool> DeleteAsync(Carrier carrier)
    {
        var result = await _apiClient.Hub.Carrier_DeleteAsync(carrier);

        _entityEventStore.Raise(new EntityDeletedEvent<Carrier>(carrier));

        return result;
    }

    /// <summary>
    /// Returns the hub's saved and error counts unchanged, and raises one EntitiesChangedEvent for
    /// the whole batch rather than one per carrier. For example, 8 saved and 2 failed returns (8,
    /// 2) and raises an event built with 8, 2 and 0.
    /// </summary>
    public async Task<(int, int)> SaveManyAsync(List<Carrier> carriers)
    {
        (int savedCount, int errorCount) = await _apiClient.Hub.Carrier_SaveManyAsync(carriers);

        _entityEventStore.Raise(new EntitiesChangedEvent<Carrier>(savedCount, errorCount, 0));

        return (savedCount, errorCount);
    }
}
