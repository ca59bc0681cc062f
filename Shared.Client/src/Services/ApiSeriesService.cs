/*
 * Serves Series entities through the API client's hub. Finding, listing, paging and ordered
 * navigation are forwarded with their includes and filters unchanged. Writes go to the hub and
 * then raise entity events on the shared event store. SaveAsync sends entities without an Id to
 * AddAsync and those with one to UpdateAsync, so each kind of save raises its own event.
 */
using System;
using Shared.Client.Interfaces;
using Shared.Client.Services;
using Shared.Common;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Events;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.Client.Services;

public class ApiSeriesService : ISeriesService
{
    private readonly IApiClient _apiClient;
    private readonly IEntityEventStore _entityEventStore;

    public ApiSeriesService(IApiClient apiClient, IEntityEventStore entityEventStore)
    {
        _apiClient = apiClient;
        _entityEventStore = entityEventStore;
    }

    /// <summary>
    /// Returns null when no Series has this id. includes names the related data to load with it.
    /// </summary>
    public async Task<Series?> FindByIdAsync(Guid id, string[]? includes = null)
    {
        return await _apiClient.Hub.Series_FindByIdAsync(id, includes);
    }

    public async Task<Series?> FindByCodeAsync(string code, string[]? includes = null)
    {
        return await _apiClient.Hub.Series_FindByCodeAsync(code, includes);
    }

    /// <summary>
    /// Deleted Series are left out unless includeDeleted is true.
    /// </summary>
    public async Task<List<Series>> GetAllAsync(string[]? includes = null, bool includeDeleted = false)
    {
        return await _apiClient.Hub.Series_GetAllAsync(includes, includeDeleted);
    }

       public async Task<List<Series>> GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false)
    {
        return await _apiClient.Hub.Series_GetUpdatedSinceAsync(dateTime, includes, includeDeleted);
    }

    /// <summary>
    /// pageNumber, pageSize and search go to the server as given. The result is nullable and is
    /// returned without a check.
    /// </summary>
    public async Task<PaginatedResult<Series>?> GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includes = null)
    {
        return await _apiClient.Hub.Series_GetPaginatedAsync(pageNumber, pageSize, search, includes);
    }

    public async Task<Series?> GetFirstAsync(List<OrderCriterion<Series>>? orderCriteria = null, string[]? includes = null)
    {
        return await _apiClient.Hub.Series_GetFirstAsync(orderCriteria, includes);
    }

    public async Task<Series?> GetLastAsync(List<OrderCriterion<Series>>? orderCriteria = null, string[]? includes = null)
    {
        return await _apiClient.Hub.Series_GetLastAsync(orderCriteria, includes);
    }

    /// <summary>
    /// Gets the Series after currentId in the order set by orderCriteria. The ordering is applied
    /// on the server.
    /// </summary>
    public async Task<Series?> GetNextAsync(Guid currentId, List<OrderCriterion<Series>>? orderCriteria = null, string[]? includes = null)
    {
        return await _apiClient.Hub.Series_GetNextAsync(currentId, orderCriteria, includes);
    }

    public async Task<Series?> GetPreviousAsync(Guid currentId, List<OrderCriterion<Series>>? orderCriteria = null, string[]? includes = null)
    {
        return await _apiClient.Hub.Series_GetPreviousAsync(currentId, orderCriteria, includes);
    }

    /// <summary>
    /// The created event is raised only when the hub returns a Series, and it carries that returned
    /// object, so it includes the values set by the server.
    /// </summary>
    public async Task<Series?> AddAsync(Series series)
    {
        var result = await _apiClient.Hub.Series_AddAsync(series);

        // Emit event after successful save
        if (result != null)
            _entityEventStore.Raise(new EntityCreatedEvent<Series>(result));

        return result;
    }

    /// <summary>
    /// Unlike AddAsync, this event is raised without a null check, and it carries the argument
    /// rather than the hub's result.
    /// </summary>
    public async Task<Series?> UpdateAsync(Series series)
    {
        var result = await _apiClient.Hub.Series_UpdateAsync(series);

        // Emit event after successful save
        _entityEventStore.Raise(new EntityUpdatedEvent<Series>(series));

        return result;
    }

    /// <summary>
    /// A missing Id is treated as new. For example, a Series with Id null goes to AddAsync, while
    /// one with any value goes to UpdateAsync.
    /// </summary>
    public async Task<Series?> SaveAsync(Series series)
    {
        if (!series.Id.HasValue)
        {
            return await AddAsync(series);
        }
        else
        {
            return await UpdateAsync(series);
        }
    }

    /// <summary>
    /// The deleted event is raised whatever boolean the hub returns.
    /// </summary>
    public async Task<bool> DeleteAsync(Series series)
    {
        var result = await _apiClient.Hub.Series_DeleteAsync(series);

        _entityEventStore.Raise(new EntityDeletedEvent<Series>(series));

        return result;
    }
}
