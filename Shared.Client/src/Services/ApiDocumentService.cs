/*
 * Gives the client documents through the API client's hub: filtered lists and counts, lookups by
 * id, barcode or related document, paging, navigation within a document type and series, status
 * changes and saving. Status changes and saves raise created or updated events built from the
 * document the hub returns. Every other call, SyncManyAsync included, raises no event.
 */
using Shared.Client.Interfaces;
using Shared.Common;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Events;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.Client.Services;

public class ApiDocumentService : IDocumentService
{
    private readonly IApiClient _apiClient;
    private readonly IEntityEventStore _entityEventStore;

    public ApiDocumentService(IApiClient apiClient, 
                              IEntityEventStore entityEventStore)
    {
        _apiClient = apiClient;
        _entityEventStore = entityEventStore;
    }

    public async Task<List<Document>> GetAllAsync(DocumentFilter? filter = null, string[]? includes = null, bool includeDeleted = false)
    {
        var result = await _apiClient.Hub.Document_GetAllAsync(filter, includes, includeDeleted);
      
        return result;
    }

    /// <inheritdoc />
    public async Task<int> GetCountAsync(
    DocumentFilter? filter = null,
    string[]? includes = null,
    bool includeDeleted = false)
    {
        var result = await _apiClient.Hub.Document_GetCountAsync(filter, includes, includeDeleted);

        return result;
    }

    /// <summary>
    /// Returns a list for a single id; which documents count as related is decided by the hub.
    /// </summary>
    public async Task<List<Document>> GetDocumentWithRelatedList(Guid id, string[]? includes = null)
    {
        var result = await _apiClient.Hub.Document_GetDocumentWithRelatedList(id, includes);

        return result;
    }

    /// <summary>
    /// A null type or series id is forwarded as null rather than dropped, leaving its meaning to
    /// the hub.
    /// </summary>
    public async Task<DateTime?> GetLastDateAsync(Guid? documentTypeId, Guid? seriesId)
    {
        var result = await _apiClient.Hub.Document_GetLastDateAsync(documentTypeId, seriesId);

        return result;
    }

    public async Task<DateTime?> GetLastUpdatedAtAsync(Guid? seriesId = null, Guid? destinationLocationId = null, bool includeDeleted = false)
    {
        var result = await _apiClient.Hub.Document_GetLastUpdatedAtAsync(seriesId, destinationLocationId, includeDeleted);

        return result;
    }
    
    /// <summary>
    /// seriesId has no default, so callers must pass it, even as null, while destinationLocationId
    /// may be left out.
    /// </summary>
    public async Task<List<Document>> GetUpdatedSinceAsync(DateTime dateTime, Guid? seriesId, Guid? destinationLocationId = null, string[]? includes = null, bool includeDeleted = false)
    {
        var result = await _apiClient.Hub.Document_GetUpdatedSinceAsync(dateTime, seriesId, destinationLocationId, includes, includeDeleted);

        return result;
    }

    /// <summary>
    /// First, last, next and previous are scoped here by both a document type and a series. The
    /// order criteria go to the hub without conversion to a serializable form.
    /// </summary>
    public async Task<Document?> GetFirstAsync(Guid documentTypeId, Guid seriesId, List<OrderCriterion<Document>>? orderCriteria = null, string[]? includes = null)
    {
        var result = await _apiClient.Hub.Document_GetFirstAsync(documentTypeId, seriesId, orderCriteria, includes);

        return result;
    }

    public async Task<Document?> GetLastAsync(Guid documentTypeId, Guid seriesId, List<OrderCriterion<Document>>? orderCriteria = null, string[]? includes = null)
    {
        var result = await _apiClient.Hub.Document_GetLastAsync(documentTypeId, seriesId, orderCriteria, includes);

        return result;
    }

    public async Task<Document?> GetNextAsync(Guid documentTypeId, Guid seriesId, Guid currentId, List<OrderCriterion<Document>>? orderCriteria = null, string[]? includes = null)
    {
        var result = await _apiClient.Hub.Document_GetNextAsync(documentTypeId, seriesId, currentId, orderCriteria, includes);

        return result;
    }
    
    public async Task<Document?> GetPreviousAsync(Guid documentTypeId, Guid seriesId, Guid currentId, List<OrderCriterion<Document>>? orderCriteria = null, string[]? includes = null)
    {
        var result = await _apiClient.Hub.Document_GetPreviousAsync(documentTypeId, seriesId, currentId, orderCriteria, includes);


        return result;
    }

    /// <summary>
    /// The updated event is built from the returned document, so listeners see its state after the
    /// status change.
    /// </summary>
    public async Task<Document> SetDocumentStatusAsync(Guid documentId, string documentStatusCode)
    {
        var result = await _apiClient.Hub.Document_SetDocumentStatusAsync(documentId, documentStatusCode);

        _entityEventStore.Raise(new EntityUpdatedEvent<Document>(result));

        return result;
    }

    /// <summary>
    /// isNew is read from the Id before the hub call, since the Id the caller sent decides the
    /// event. No Id raises a created event and an Id raises an updated event; both carry the
    /// returned document.
    /// </summary>
    public async Task<Document> SaveDocumentAsync(Document document)
    {
        bool isNew = (document.Id.HasValue == false);

        var result = await _apiClient.Hub.Document_SaveDocumentAsync(document);

        if (isNew)
        {
            _entityEventStore.Raise(new EntityCreatedEvent<Document>(result));
        }
        else
        {
            _entityEventStore.Raise(new EntityUpdatedEvent<Document>(result));
        }

        return result;
    }
        
    public async Task<Document?> FindByRelatedDocumentIdAsync(Guid id, string[]? includes = null)
    {
        var result = await _apiClient.Hub.Document_FindByRelatedDocumentIdAsync(id, includes);

        return result;
    }

    public async Task<Document?> FindByIdAsync(Guid id, string[]? includes = null)
    {
        var result = await _apiClient.Hub.Document_FindByIdAsync(id, includes);

        return result;
    }

    /// <summary>
    /// The barcode string is sent as given; matching rules and the null result when nothing matches
    /// come from the hub.
    /// </summary>
    public async Task<Document?> FindByBarcodeAsync(string barcode, string[]? includes = null)
    {
        var result = await _apiClient.Hub.Document_FindByBarcodeAsync(barcode, includes);

        return result;
    }

    /// <summary>
    /// includeProperties plays the same role that the other methods call includes.
    /// </summary>
    public async Task<PaginatedResult<Document>> GetPaginatedAsync(int pageNumber, int pageSize, string? search = null, string[]? includeProperties = null)
    {
        var result = await _apiClient.Hub.Document_GetPaginatedAsync(pageNumber, pageSize, search, includeProperties);

        return result;
    }

    /// <summary>
    /// Null type or series ids are forwarded as null, and pageNumber and pageSize reach the hub
    /// unchecked.
    /// </summary>
    public async Task<PaginatedResult<Document>> GetPaginatedOfTypeAndSeriesAsync(Guid? documentTypeId, Guid? seriesId, int pageNumber, int pageSize, string? search = null, string[]? includes = null)
    {
        var result = await _apiClient.Hub.Document_GetPaginatedOfTypeAndSeriesAsync(documentTypeId, seriesId, pageNumber, pageSize, search, includes);

        return result;
    }

    /// <summary>
    /// Returns the hub's list and raises no events, unlike SaveDocumentAsync, so listeners are not
    /// told of documents changed this way.
    /// </summary>
    public async Task<List<Document>> SyncManyAsync(List<Document> documents)
    {
        var result = await _apiClient.Hub.Document_SyncManyAsync(documents);

        return result;
    }
}
