/*
 * Serves Terminal entities through the API client's hub. Lookups by id, by code or by terminal
 * type code, along with listings, paging and ordered navigation, are forwarded unchanged. Add and
 * update raise created and updated events that carry the object returned by the hub, and delete
 * raises a deleted event that carries the argument. SaveAsync routes each entity to AddAsync or
 * UpdateAsync by whether its Id has a value.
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

public class ApiTerminalService : ITerminalService
{
    private readonly IApiClient _apiClient;
    private readonly IEntityEventStore _entityEventStore;

    public ApiTerminalService(IApiClient apiClient, IEntityEventStore entityEventStore)
    {
        _apiClient = apiClient;
        _entityEventStore = entityEventStore;
    }

    public async Task<Terminal?> FindByIdAsync(Guid id, string[]? includes = null)
    {
        return await _apiClient.Hub.Terminal_FindByIdAsync(id, includes);
    }

    public async Task<Terminal?> FindByCodeAsync(string code, string[]? includes = null)
    {
        return await _apiClient.Hub.Terminal_FindByCodeAsync(code, includes);
    }

    public async Task<List<Terminal>> GetAllAsync(string[]? includes = null, bool includeDeleted = false)
    {
        return await _apiClient.Hub.Terminal_GetAllAsync(includes, includeDeleted);
    }

    /// <summary>
    /// Returns every Terminal whose terminal type matches the given code, as the server resolves
    /// it. Only includes is passed alongside the code.
    /// </summary>
    public async Task<List<Terminal>> GetByTerminalTypeCodeAsync(string terminalTypeCode, string[]? includes = null)
    {
        return await _apiClient.Hub.Terminal_GetByTerminalTypeCodeAsync(terminalTypeCode, includes);
    }

       /// <summary>
       /// Gets Terminals changed since dateTime, as judged by the server. Deleted ones are included
       /// only when includeDeleted is true.
       /// </summary>
       public async Task<List<Terminal>> GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false)
    {
        return await _apiClient.Hub.Terminal_GetUpdatedSinceAsync(dateTime, includes, includeDeleted);
    }

    public async Task<PaginatedResult<Terminal>?> GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includes = null)
    {
        return await _apiClient.Hub.Terminal_GetPaginatedAsync(pageNumber, pageSize, search, includes);
    }

    public async Task<Terminal?> GetFirstAsync(List<OrderCriterion<Terminal>>? orderCriteria = null, string[]? includes = null)
    {
        return await _apiClient.Hub.Terminal_GetFirstAsync(orderCriteria, includes);
    }

    public async Task<Terminal?> GetLastAsync(List<OrderCriterion<Terminal>>? orderCriteria = null, string[]? includes = null)
    {
        return await _apiClient.Hub.Terminal_GetLastAsync(orderCriteria, includes);
    }

    /// <summary>
    /// Gets the Terminal after currentId in the order set by orderCriteria. The ordering is applied
    /// on the server.
    /// </summary>
    public async Task<Terminal?> GetNextAsync(Guid currentId, List<OrderCriterion<Terminal>>? orderCriteria = null, string[]? includes = null)
    {
        return await _apiClient.Hub.Terminal_GetNextAsync(currentId, orderCriteria, includes);
    }

    public async Task<Terminal?> GetPreviousAsync(Guid currentId, List<OrderCriterion<Terminal>>? orderCriteria = null, string[]? includes = null)
    {
        return await _apiClient.Hub.Terminal_GetPreviousAsync(currentId, orderCriteria, includes);
    }


    /// <summary>
    /// The created event carries the hub's returned Terminal rather than the argument, so listeners
    /// see the values the server stored.
    /// </summary>
    public async Task<Terminal?> AddAsync(Terminal terminal)
    {
        var result = await _apiClient.Hub.Terminal_AddAsync(terminal);

        // Emit event after successful save
        _entityEventStore.Raise(new EntityCreatedEvent<Terminal>(result));

        return result;
    }

    /// <summary>
    /// As in AddAsync, the updated event carries the hub's result, not the terminal that was passed
    /// in.
    /// </summary>
    public async Task<Terminal?> UpdateAsync(Terminal terminal)
    {
        var result = await _apiClient.Hub.Terminal_UpdateAsync(terminal);

        // Emit event after successful save
        _entityEventStore.Raise(new EntityUpdatedEvent<Terminal>(result));

        return result;
    }

    /// <summary>
    /// A missing Id means a new Terminal. For example, Id null goes to AddAsync, and any value goes
    /// to UpdateAsync.
    /// </summary>
    public async Task<Terminal?> SaveAsync(Terminal terminal)
    {
        if (!terminal.Id.HasValue)
        {
            return await AddAsync(terminal);
        }
        else
        {
            return await UpdateAsync(terminal);
        }
    }

    /// <summary>
    /// The deleted event carries the argument and is raised whatever boolean the hub returns.
    /// </summary>
    public async Task<bool> DeleteAsync(Terminal terminal)
    {
        var result = await _apiClient.Hub.Terminal_DeleteAsync(terminal);

        _entityEventStore.Raise(new EntityDeletedEvent<Terminal>(terminal));

        return result;
    }
}
