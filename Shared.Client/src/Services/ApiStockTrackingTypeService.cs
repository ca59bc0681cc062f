/*
 * Gives read-only access to StockTrackingType entities by forwarding lookups by id, and full
 * listings, to the API client's hub.
 */
using System;
using System.Runtime.InteropServices;
using Shared.Client.Interfaces;
using Shared.Client.Services;
using Shared.Data.Entities;
using Shared.Interfaces;

namespace Shared.Client.Services;

public class ApiStockTrackingTypeService : IStockTrackingTypeService
{
    private readonly IApiClient _apiClient;
    private readonly Shared.Events.Interfaces.IEntityEventStore _entityEventStore;

    public ApiStockTrackingTypeService(IApiClient apiClient, Shared.Events.Interfaces.IEntityEventStore entityEventStore)
    {
        _apiClient = apiClient;
        _entityEventStore = entityEventStore;
    }

    /// <summary>
    /// Returns null when the id is unknown. includes and includeDeleted are passed through
    /// unchanged.
    /// </summary>
    public async Task<StockTrackingType?> FindByIdAsync(Guid id, string[]? includes = null)
    {
        return await _apiClient.Hub.StockTrackingType_FindByIdAsync(id, includes);
    }

    public async Task<List<StockTrackingType>> GetAllAsync(string[]? includes = null, bool includeDeleted = false)
    {
        return await _apiClient.Hub.StockTrackingType_GetAllAsync(includes, includeDeleted);
    }
}
