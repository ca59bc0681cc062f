/*
 * Exposes terminal-template reads and writes by forwarding each call to the matching
 * TerminalTemplate_ method on the API client's hub, and publishes entity events for writes. Read
 * methods return the hub's result as is. AddAsync and UpdateAsync raise created or updated events
 * with the entity the hub returns, DeleteAsync raises a deleted event with the caller's instance,
 * and SaveAsync picks between add and update. Each event is raised only after its hub call has
 * completed without throwing.
 */
using Shared.Client.Hubs;
using Shared.Client.Interfaces;
using Shared.Common;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Events;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.Client.Services;

public class ApiTerminalTemplateService : ITerminalTemplateService
{
    private readonly IApiClient _apiClient;
    /// <summary>
    /// Receives the created, updated and deleted events; the read methods never touch it.
    /// </summary>
    private readonly IEntityEventStore _entityEventStore;

    public ApiTerminalTemplateService(IApiClient apiClient, IEntityEventStore entityEventStore)
    {
        _apiClient = apiClient;
        _entityEventStore = entityEventStore;
    }

    public async Task<List<TerminalTemplate>> GetAllAsync(string[] includes = null, bool includeDeleted = false)
    {
        return await _apiClient.Hub.TerminalTemplate_GetAllAsync(includes, includeDeleted);
    }

    public async Task<List<TerminalTemplate>> GetUpdatedSinceAsync(DateTime dateTime, string[] includes = null, bool includeDeleted = false)
    {
        return await _apiClient.Hub.TerminalTemplate_GetUpdatedSinceAsync(dateTime, includes, includeDeleted);
    }

    /// <summary>
    /// Page number, page size, search text and includes are passed through without any checks on
    /// this side.
    /// </summary>
    public async Task<PaginatedResult<TerminalTemplate>> GetPaginatedAsync(int pageNumber, int pageSize, string search = null, string[] includes = null)
    {
        return await _apiClient.Hub.TerminalTemplate_GetPaginatedAsync(pageNumber, pageSize, search, includes);
    }

    public async Task<TerminalTemplate> FindByIdAsync(Guid id, string[] includes = null)
    {
        return await _apiClient.Hub.TerminalTemplate_FindByIdAsync(id, includes);
    }

    public async Task<TerminalTemplate> GetFirstAsync(List<OrderCriterion<TerminalTemplate>> orderCriteria = null, string[] includes = null)
    {
        return await _apiClient.Hub.TerminalTemplate_GetFirstAsync(orderCriteria, includes);
    }

    public async Task<TerminalTemplate> GetLastAsync(List<OrderCriterion<TerminalTemplate>> orderCriteria = null, string[] includes = null)
    {
        return await _apiClient.Hub.TerminalTemplate_GetLastAsync(orderCriteria, includes);
    }

    /// <summary>
    /// Looks up the neighbour of currentId under the given ordering; a null ordering is forwarded
    /// as null, with no default chosen here.
    /// </summary>
    public async Task<TerminalTemplate> GetNextAsync(Guid currentId, List<OrderCriterion<TerminalTemplate>> orderCriteria = null, string[] includes = null)
    {
        return await _apiClient.Hub.TerminalTemplate_GetNextAsync(currentId, orderCriteria, includes);
    }

    public async Task<TerminalTemplate> GetPreviousAsync(Guid currentId, List<OrderCriterion<TerminalTemplate>> orderCriteria = null, string[] includes = null)
    {
        return await _apiClient.Hub.TerminalTemplate_GetPreviousAsync(currentId, orderCriteria, includes);
    }

    /// <summary>
    /// The event carries the instance returned by the hub rather than the argument, and so does the
    /// updated event below.
    /// </summary>
    public async Task<TerminalTemplate> AddAsync(TerminalTemplate terminalTemplate)
    {
        var result = await _apiClient.Hub.TerminalTemplate_AddAsync(terminalTemplate);

        _entityEventStore.Raise(new EntityCreatedEvent<TerminalTemplate>(result));

        return result;
    }

    public async Task<TerminalTemplate> UpdateAsync(TerminalTemplate terminalTemplate)
    {
        var result = await _apiClient.Hub.TerminalTemplate_UpdateAsync(terminalTemplate);

        _entityEventStore.Raise(new EntityUpdatedEvent<TerminalTemplate>(result));

        return result;
    }

    public async Task<TerminalTemplate> SaveAsync(TerminalTemplate terminalTemplate)
    {
        // A template without an Id goes to AddAsync and raises a created event; any template with
        // an Id goes to UpdateAsync and raises an updated one.
        if (terminalTemplate.Id == null)
            return await AddAsync(terminalTemplate);
        else
            return await UpdateAsync(terminalTemplate);
    }

    public async Task<bool> DeleteAsync(TerminalTemplate terminalTemplate)
    {
        var result = await _apiClient.Hub.TerminalTemplate_DeleteAsync(terminalTemplate);

        // Uses the caller's instance, since the hub returns only a flag; the event is raised for a
        // false result as well as a true one.
        _entityEventStore.Raise(new EntityDeletedEvent<TerminalTemplate>(terminalTemplate));

        return result;
    }
}
