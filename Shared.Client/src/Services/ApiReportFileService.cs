/*
 * Serves report files through the API client's hub. Every query is forwarded unchanged, with
 * includeContent deciding whether file contents come back. Add, update, duplicate and delete call
 * the hub first and then raise a created, updated or deleted entity event on the shared event
 * store, so listeners hear only about calls that did not throw. Two interface members have no hub
 * counterpart and always throw NotSupportedException.
 */
using Reporting.Interfaces;
using Shared.Client.Interfaces;
using Shared.Data.Entities;
using Shared.Events;
using Shared.Events.Interfaces;

namespace Shared.Client.Services;

public class ApiReportFileService : IReportFileService
{
    private readonly IApiClient _apiClient;
    private readonly IEntityEventStore _entityEventStore;

    public ApiReportFileService(IApiClient apiClient, IEntityEventStore entityEventStore)
    {
        _apiClient = apiClient;
        _entityEventStore = entityEventStore;
    }

    /// <summary>
    /// Returns null when the hub finds no report file with that id. Content is left out unless
    /// includeContent is true.
    /// </summary>
    public async Task<ReportFile?> FindByIdAsync(string id, bool includeContent = false)
    {
        return await _apiClient.Hub.ReportFile_FindByIdAsync(id, includeContent);
    }

    public async Task<List<ReportFile>> GetUpdatedSinceAsync(DateTime dateTime, bool includeContent = false)
    {
        return await _apiClient.Hub.ReportFile_GetUpdatedSinceAsync(dateTime, includeContent);
    }

    public async Task<List<ReportFile>> GetAllAsync(bool includeContent = false)
    {
        return await _apiClient.Hub.ReportFile_GetAllAsync(includeContent);
    }

    public async Task<List<ReportFile>> GetByTypeIdAsync(string typeId, bool includeContent = false)
    {
        return await _apiClient.Hub.ReportFile_GetByTypeIdAsync(typeId, includeContent);
    }

    // The hub has no ReportFile_GetLastUpdatedAt or ReportFile_SyncMany, so these can't be asked of the server.
    public Task<DateTime?> GetLastUpdatedAt() => throw new NotSupportedException("ReportFile_GetLastUpdatedAt is not on the hub");
    public Task<List<ReportFile>> SyncManyAsync(List<ReportFile> entities) => throw new NotSupportedException("ReportFile_SyncMany is not on the hub");

    /// <summary>
    /// Raise is awaited only after the hub call returns. The event carries the argument that was
    /// passed in, not the object the server returned.
    /// </summary>
    public async Task<ReportFile?> AddAsync(ReportFile reportFile)
    {
        var result = await _apiClient.Hub.ReportFile_AddAsync(reportFile);

        // Emit event after successful save
        await _entityEventStore.Raise(new EntityCreatedEvent<ReportFile>(reportFile));

        return result;
    }

    public async Task<ReportFile?> UpdateAsync(ReportFile reportFile)
    {
        var result = await _apiClient.Hub.ReportFile_UpdateAsync(reportFile);

        // Emit event after successful save
        await _entityEventStore.Raise(new EntityUpdatedEvent<ReportFile>(reportFile));

        return result;
    }

    /// <summary>
    /// Unlike Add and Update, this event carries the object the hub returned, which is the new
    /// copy, because the caller has no entity for it.
    /// </summary>
    public async Task<ReportFile?> DuplicateAsync(string id, string name)
    {
        var result = await _apiClient.Hub.ReportFile_DuplicateAsync(id, name);

        // Emit event after successful save
        await _entityEventStore.Raise(new EntityCreatedEvent<ReportFile>(result));

        return result;
    }

    /// <summary>
    /// The deleted event is raised whatever boolean the hub returns, and it carries the argument.
    /// </summary>
    public async Task<bool> DeleteAsync(ReportFile reportFile)
    {
        var result = await _apiClient.Hub.ReportFile_DeleteAsync(reportFile);

        _entityEventStore.Raise(new EntityDeletedEvent<ReportFile>(reportFile));

        return result;
    }
}
