/*
 * Fetches the allocations of one document line by passing its id and includes list to the API
 * client's hub, then returns the list unchanged.
 */
using Shared.Client.Interfaces;
using Shared.Data.Entities;
using Shared.Interfaces;

namespace Shared.Client.Services;

public class ApiDocumentLineAllocationService: IDocumentLineAllocationService
{
    private readonly IApiClient _apiClient;

    public ApiDocumentLineAllocationService(IApiClient apiClient)
    {
        _apiClient = apiClient;
    }

    public async Task<List<DocumentLineAllocation>> GetByDocumentLineIdAsync(Guid documentLineId, string[]? includes = null)
    {
        var result = await _apiClient.Hub.DocumentLineAllocation_GetByDocumentLineIdAsync(documentLineId, includes);

        return result;
    }
}
