/*
 * Forwards unit-of-measure reads and writes to the API client's hub, raising created, updated or
 * deleted events on the entity event store after each write that completes without throwing. The
 * system base unit is found on this side by filtering the full list rather than by a dedicated hub
 * call. SaveAsync routes to AddAsync or UpdateAsync by whether the Id is null.
 */
using Shared.Client.Hubs;
using Shared.Client.Interfaces;
using Shared.Common;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Events;
using Shared.Events.Interfaces;
using Shared.Interfaces;
using System.Linq;

namespace Shared.Client.Services;

public class ApiUOMService : IUOMService
{
    private readonly IApiClient _apiClient;
    private readonly IEntityEventStore _entityEventStore;

    public ApiUOMService(IApiClient apiClient, IEntityEventStore entityEventStore)
    {
        _apiClient = apiClient;
        _entityEventStore = entityEventStore;
    }

    public async Task<UOM> FindByIdAsync(Guid id, string[] includes = null)
    {
        return await _apiClient.Hub.UOM_FindByIdAsync(id, includes);
    }

    public async Task<List<UOM>> GetAllAsync(string[] includes = null, bool includeDeleted = false)
    {
        return await _apiClient.Hub.UOM_GetAllAsync(includes, includeDeleted);
    }

    public async Task<List<UOM>> GetUpdatedSinceAsync(DateTime dateTime, string[] includes = null, bool includeDeleted = false)
    {
        return await _apiClient.Hub.UOM_GetUpdatedSinceAsync(dateTime, includes, includeDeleted);
    }

    public async Task<PaginatedResult<UOM>> GetPaginatedAsync(int pageNumber, int pageSize, string search = null, string[] includes = null)
    {
        return await _apiClient.Hub.UOM_GetPaginatedAsync(pageNumber, pageSize, search, includes);
    }

    /// <summary>
    /// Loads every unit through GetAllAsync with its default arguments, so includeDeleted is false,
    /// then picks the flagged unit from that list.
    /// </summary>
    public async Task<UOM> GetSystemBaseUnitAsync(string[] includes = null)
    {
        var allUOMs = await GetAllAsync();
        // First throws InvalidOperationException when no unit has the flag, so callers get an
        // exception rather than null; if several carry it, the earliest in the hub's order wins.
        return allUOMs.First(u => u.IsSystemBaseUnit);
    }

    public async Task<UOM> GetFirstAsync(List<OrderCriterion<UOM>> orderCriteria = null, string[] includes = null)
    {
        return await _apiClient.Hub.UOM_GetFirstAsync(orderCriteria, includes);
    }

    public async Task<UOM> GetLastAsync(List<OrderCriterion<UOM>> orderCriteria = null, string[] includes = null)
    {
        return await _apiClient.Hub.UOM_GetLastAsync(orderCriteria, includes);
    }

    public async Task<UOM> GetNextAsync(Guid currentId, List<OrderCriterion<UOM>> orderCriteria = null, string[] includes = null)
    {
        return await _apiClient.Hub.UOM_GetNextAsync(currentId, orderCriteria, includes);
    }

    public async Task<UOM> GetPreviousAsync(Guid currentId, List<OrderCriterion<UOM>> orderCriteria = null, string[] includes = null)
    {
        return await _apiClient.Hub.UOM_GetPreviousAsync(currentId, orderCriteria, includes);
    }

    public async Task<UOM> AddAsync(UOM uom)
    {
        var result = await _apiClient.Hub.UOM_AddAsync(uom);

        // Raised with the hub's returned unit, as is the updated event below.
        _entityEventStore.Raise(new EntityCreatedEvent<UOM>(result));
    
        return result;
    }

    public async Task<UOM> UpdateAsync(UOM uom)
    {
        var result = await _apiClient.Hub.UOM_UpdateAsync(uom);

        _entityEventStore.Raise(new EntityUpdatedEvent<UOM>(result));

        return result;
    }

    public async Task<bool> DeleteAsync(UOM uom)
    {
        var result = await _apiClient.Hub.UOM_DeleteAsync(uom);

        // The deleted event carries the caller's unit and is raised whether the hub reports true
        // or false.
        _entityEventStore.Raise(new EntityDeletedEvent<UOM>(uom));

        return result;
    }

    public async Task<UOM> SaveAsync(UOM uom)
    {
        if (uom.Id == null)
            return await AddAsync(uom);
        else
            return await UpdateAsync(uom);
    }
}
