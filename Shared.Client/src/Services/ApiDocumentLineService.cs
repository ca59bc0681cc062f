/*
 * Reads the lines of one document and adds or updates single lines through the API client's hub.
 * Results are returned as given, and no events are raised.
 */
using Shared.Client.Interfaces;
using Shared.Data.Entities;
using Shared.Interfaces;

namespace Shared.Client.Services;

public class ApiDocumentLineService : IDocumentLineService
{
    private readonly IApiClient _apiClient;

    public ApiDocumentLineService(IApiClient apiClient)
    {
        _apiClient = apiClient;
    }

    /// <summary>
    /// Always throws NotSupportedException, so callers must fetch lines per document with
    /// GetByDocumentIdAsync.
    /// </summary>
    public Task<List<DocumentLine>> GetAllAsync(string[]? includes = null, bool includeDeleted = false)
    {
        throw new NotSupportedException();
    }

    public async Task<List<DocumentLine>> GetByDocumentIdAsync(Guid documentId, string[]? includes = null)
    {
        var result = await _apiClient.Hub.DocumentLine_GetByDocumentIdAsync(documentId, includes);

        return result;
    }

    /// <summary>
    /// Both writes return a nullable line straight from the hub, so callers need to check for null.
    /// </summary>
    public async Task<DocumentLine?> AddAsync(DocumentLine documentLine)
    {
        var result = await _apiClient.Hub.DocumentLine_AddAsync(documentLine);

        return result;
    }

    public async Task<DocumentLine?> UpdateAsync(DocumentLine documentLine)
    {
        var result = await _apiClient.Hub.DocumentLine_UpdateAsync(documentLine);

        return result;
    }
}
