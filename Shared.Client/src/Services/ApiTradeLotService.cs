/*
 * Forwards trade-lot lookups and saves to the API client's hub and awaits a created or updated
 * event after each save. Lot synchronisation goes through the same hub but raises no event.
 */
using Shared.Client.Hubs;
using Shared.Client.Interfaces;
using Shared.Data.Entities;
using Shared.Events;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.Client.Services;

public class ApiTradeLotService : ITradeLotService
{
    private readonly IApiClient _apiClient;
    private readonly IEntityEventStore _entityEventStore;

    public ApiTradeLotService(IApiClient apiClient, IEntityEventStore entityEventStore)
    {
        _apiClient = apiClient;
        _entityEventStore = entityEventStore;
    }

    public async Task<List<TradeLot>> GetAllAsync(string[] includes = null, bool includeDeleted = false)
    {
        return await _apiClient.Hub.TradeLot_GetAllAsync(includes, includeDeleted);
    }

    public async Task<TradeLot> FindByIdAsync(Guid id, string[] includes = null)
    {
        return await _apiClient.Hub.TradeLot_FindByIdAsync(id, includes);
    }

    public async Task<TradeLot> FindByCodeAsync(string code, string[] includes = null)
    {
        return await _apiClient.Hub.TradeLot_FindByCodeAsync(code, includes);
    }

    public async Task<TradeLot> SaveAsync(TradeLot tradeLot)
    {
        // Read before the hub call so the event choice depends only on the caller's instance; a
        // null Id gives a created event, any other value an updated one.
        var isNew = (tradeLot.Id == null);

        var result = await _apiClient.Hub.TradeLot_SaveAsync(tradeLot);

        // Both events carry the caller's tradeLot, not the returned result.
        if (isNew)
            await _entityEventStore.Raise(new EntityCreatedEvent<TradeLot>(tradeLot));
        else
            await _entityEventStore.Raise(new EntityUpdatedEvent<TradeLot>(tradeLot));

        return result;
    }

    public async Task<List<Lot>> SyncManyAsync(List<Lot> lots)
    {
        var result = await _apiClient.Hub.Lot_SyncManyAsync(lots);

        return result;
    }
}
