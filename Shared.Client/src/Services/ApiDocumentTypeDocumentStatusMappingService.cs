/*
 * Read-only client for document type to document status mappings that forwards each call, with its
 * includes and filters, straight to the matching Hub method and returns the reply unchanged.
 * Nothing is cached here and no entity events are raised.
 */
using Shared.Client.Interfaces;
using Shared.Data.Entities;
using Shared.Events.Interfaces;
using Shared.Interfaces;

namespace Shared.Client.Services
{
    public class ApiDocumentTypeDocumentStatusMappingService : IDocumentTypeDocumentStatusMappingService
    {
        private readonly IApiClient _apiClient;
        private IEntityEventStore _entityEventStore;
        public ApiDocumentTypeDocumentStatusMappingService(IApiClient apiClient, IEntityEventStore entityEventStore)
        {
            _apiClient = apiClient;
            _entityEventStore = entityEventStore;
        }
        public async Task<DocumentTypeDocumentStatusMapping?> FindByIdAsync(Guid id, string[]? includes = null)
        {
            return await _apiClient.Hub.DocumentTypeDocumentStatusMapping_FindByIdAsync(id, includes);
        }

        public async Task<List<DocumentTypeDocumentStatusMapping>> GetAllAsync(string[]? includes = null, bool includeDeleted = false)
        {
            return await _apiClient.Hub.DocumentTypeDocumentStatusMapping_GetAllAsync(includes, includeDeleted);
        }

        /// <summary>
        /// The document type id is sent to the Hub, and the list it returns is passed back as is.
        /// </summary>
        public async Task<List<DocumentTypeDocumentStatusMapping>> GetByDocumentTypeIdAsync(Guid documentTypeId, string[]? includes = null)
        {
            return await _apiClient.Hub.DocumentTypeDocumentStatusMapping_GetByDocumentTypeIdAsync(documentTypeId, includes);
        }

        /// <summary>
        /// dateTime, includes and includeDeleted are passed through unchanged, and the Hub decides
        /// which records to return.
        /// </summary>
        public async Task<List<DocumentTypeDocumentStatusMapping>> GetUpdatedSinceAsync(DateTime dateTime, string[]? includes = null, bool includeDeleted = false)
        {
            return await _apiClient.Hub.DocumentTypeDocumentStatusMapping_GetUpdatedSinceAsync(dateTime, includes, includeDeleted);
        }
    }

}
