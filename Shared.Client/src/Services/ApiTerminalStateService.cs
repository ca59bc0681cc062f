/*
 * Reads and saves TerminalState entities through the API client's hub. There is no delete
 * operation. Add and update raise created and updated events on the shared event store, and each
 * event carries the object the hub returned. SaveAsync chooses between them by whether the Id has
 * a value.
 */
using System;
using Shared.Client.Interfaces;
using Shared.Client.Services;
using Shared.Data.Entities;
using Shared.Events;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.Client.Services;

public class ApiTerminalStateService : ITerminalStateService
{
    private readonly IApiClient _apiClient;
    private readonly IEntityEventStore _entityEventStore;

    public ApiTerminalStateService(IApiClient apiClient, IEntityEventStore entityEventStore)
    {
        _apiClient = apiClient;
        _entityEventStore = entityEventStore;
    }

    public async Task<TerminalState?> FindByIdAsync(Guid id, string[]? includes = null)
    {
        return await _apiClient.Hub.TerminalState_FindByIdAsync(id, includes);
    }

    public async Task<List<TerminalState>> GetAllAsync(string[]? includes = null, bool includeDeleted = false)
    {
        return await _apiClient.Hub.TerminalState_GetAllAsync(includes, includeDeleted);
    }

    /// <summary>
    /// Gets states changed since dateTime on the server. Deleted ones are left out unless
    /// includeDeleted is true.
    /// </summary>
    public async Task<List<TerminalState>> GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false)
    {
        return await _apiClient.Hub.TerminalState_GetUpdatedSinceAsync(dateTime, includes, includeDeleted);
    }
    /// <summary>
    /// The created event carries the hub's returned TerminalState, not the argument.
    /// </summary>
    public async Task<TerminalState?> AddAsync(TerminalState terminalState)
    {
        var result = await _apiClient.Hub.TerminalState_AddAsync(terminalState);

        // Emit event after successful save
        _entityEventStore.Raise(new EntityCreatedEvent<TerminalState>(result));

        return result;
    }

    /// <summary>
    /// The updated event likewise carries the hub's result.
    /// </summary>
    public async Task<TerminalState?> UpdateAsync(TerminalState terminalState)
    {
        var result = await _apiClient.Hub.TerminalState_UpdateAsync(terminalState);

        // Emit event after successful save
        _entityEventStore.Raise(new EntityUpdatedEvent<TerminalState>(result));

        return result;
    }

    /// <summary>
    /// A missing Id means a new state. For example, Id null goes to AddAsync, and any value goes to
    /// UpdateAsync.
    /// </summary>
    public async Task<TerminalState?> SaveAsync(TerminalState terminalState)
    {
        if (!terminalState.Id.HasValue)
        {
            return await AddAsync(terminalState);
        }
        else
        {
            return await UpdateAsync(terminalState);
        }
    }
}
