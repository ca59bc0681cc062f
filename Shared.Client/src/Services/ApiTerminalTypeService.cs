/*
 * Read-only source of terminal types that forwards GetAllAsync to the hub and, holding no event
 * store, raises no events.
 */
using Shared.Client.Hubs;
using Shared.Client.Interfaces;
using Shared.Data.Entities;
using Shared.Interfaces;

namespace Shared.Client.Services;

public class ApiTerminalTypeService : ITerminalTypeService
{
    private readonly IApiClient _apiClient;

    public ApiTerminalTypeService(IApiClient apiClient)
    {
        _apiClient = apiClient;
    }

    public async Task<List<TerminalType>> GetAllAsync(string[] includes = null, bool includeDeleted = false)
    {
        return await _apiClient.Hub.TerminalType_GetAllAsync(includes, includeDeleted);
    }
}
